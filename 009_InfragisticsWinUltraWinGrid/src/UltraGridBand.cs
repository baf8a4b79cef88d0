using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection.Emit;
using System.Drawing;
using System.Collections.Generic;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		#region Layout, parent band and constructors

		internal UltraGridLayout layout;
		private UltraGridBand parentBand;
		private UltraGridColumn parentColumn;
		private int parentIndex = -1;

		/// <summary>
		/// Creates a band with the key and the index of its parent band among the layout's bands
		/// (-1 for the root band), as the designer writes it.
		/// </summary>
		/// <param name="key">The key of the band.</param>
		/// <param name="parentIndex">The index of the parent band, or -1.</param>
		public UltraGridBand( string key, int parentIndex ) : base( key )
		{
			this.parentIndex = parentIndex;
		}

		/// <summary>
		/// Creates a band of the layout for the rows of the chaptered parent column (null for the
		/// root band).
		/// </summary>
		internal UltraGridBand( UltraGridLayout layout, UltraGridColumn parentColumn )
		{
			this.layout = layout;
			this.InternalSetParentBand( null != parentColumn ? parentColumn.Band : null, parentColumn );
		}

		/// <summary>
		/// Returns the layout the band belongs to.
		/// </summary>
		[Browsable(false)]
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		/// <summary>
		/// Returns the parent band, or null for the root band.
		/// </summary>
		[Browsable(false)]
		public UltraGridBand ParentBand
		{
			get { return this.parentBand; }
		}

		/// <summary>
		/// Returns the chaptered column of the parent band whose rows this band shows, or null.
		/// </summary>
		[Browsable(false)]
		public UltraGridColumn ParentColumn
		{
			get { return this.parentColumn; }
		}

		/// <summary>
		/// Returns the index of the parent band among the layout's bands, or -1.
		/// </summary>
		[Browsable(false)]
		public int ParentIndex
		{
			get
			{
				if ( null != this.parentBand && null != this.layout )
					return this.layout.Bands.IndexOf( this.parentBand );

				return this.parentIndex;
			}
		}

		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		internal void InternalSetParentBand( UltraGridBand parentBand, UltraGridColumn parentColumn )
		{
			this.parentBand = parentBand;
			this.parentColumn = parentColumn;

			if ( null != parentBand && null != this.layout )
				this.parentIndex = this.layout.Bands.IndexOf( parentBand );
		}

		#endregion // Layout, parent band and constructors

		private void DataSource_CurrentChanged( object sender, EventArgs ea )
		{
			if ( binding_debug )
				System.Diagnostics.Debug.WriteLine( "DataSource_CurrentChanged Called" );
			// Lists that implement IUltraDataRowsCollection are skipped here. The position handler
			// still runs for them.
			if ( null != this.lastBoundList && this.lastBoundList is Infragistics.Win.UltraWinDataSource.IUltraDataRowsCollection )
				return;

			// if the row's rows collection was never created then just ignore it
			// although it would be nicer to use something like this.GetCurrentRow(false, true)
			// that method will also invoke EnsureChildBandsLoaded which we do not want to do since
			// it will force the loading of data. We are saving a lot of data access here!
			//
			if ( !this.IsCurrentRowRowsCollectionCreated( ) ) 
				return;

			if ( this.Layout.IgnoreDataSourePositionChange )
				return;

			// if this is a child band that doesn't support this call now
			if ( this.parentBand != null && !this.layout.ViewStyleImpl.IsMultiBandDisplay )
				return;

			if ( this.HiddenResolved )
				return;

			// if we are going to use the parent's rows collection and
			// it still doesn't exist then we don't really want to 
			// dirty it via the GetCurrentRow call..
			//
			RowsCollection rows = this.GetCurrentParentRows( false, true );
			// A collapsed parent row means this band's rows are not displayed, so nothing needs to
			// be repainted.
			if ( null != rows && null != rows.ParentRow && !rows.ParentRow.Expanded )
				return;

			// Passing dontSyncRows=true reads the row without syncing the rows collection, so this
			// handler never forces rows to load.
			UltraGridRow currentRow = this.GetCurrentRow( false, true );

			if ( currentRow != null )
			{
				currentRow.InvalidateItemAllRegions();
			}
		}

		internal void DataSource_PositionChanged( object sender, EventArgs ea )
		{
			if ( binding_debug )
			{
				System.Diagnostics.Debug.WriteLine( "DataSource_PositionChanged Called" );
				
				UltraGridBand dummy = this.ParentBand;
			}

			// If the position changed away from a row that we've added and positioned,
			// that row is no longer the add row.
			//
			if (null != this.lastAddedRow && !this.inAddNew && this.lastAddedRow.ListIndex != this.BindingManager.Position)
			{
				this.lastAddedRow.InternalSetIsAddRow( false );
				this.lastAddedRow = null;
			}
            
			// Child bands are loaded before the row collection check below. Unlike CurrentChanged,
			// this handler may therefore cause data access.
			this.EnsureChildBandsLoaded( );

			if ( ! this.IsCurrentRowRowsCollectionCreated( ) ) 
				return;

			if ( this.Layout.IgnoreDataSourePositionChange )
				return;

			// if this is a child band that doesn't support this call now
			if ( this.parentBand != null && !this.layout.ViewStyleImpl.IsMultiBandDisplay )
				return;

			if ( this.HiddenResolved )
				return;

			RowsCollection rows = this.GetCurrentParentRows( false, true );

            // A clean rows collection whose count differs from the binding manager's would give
            // out-of-range indexes when the position is mapped to a row.
            if ( BindingManager != null && rows != null && ! rows.IsRowsDirty &&
                BindingManager.Count != rows.ActualRowsCount )
			{
				// here we are going to force the rows collection to become dirty
				// too because its position may be off and we could
				// get out of range errors
				//
                if (!this.HookIntoList)
                {
                    if (rows.ParentRow == null || rows.ParentRow.Expanded)
                    {
                        rows.DirtyRows();
                    }
                    else
                    {
                        rows.DirtyRows();
                    }
                }

				this.layout.Grid.Invalidate( );
            }

			// if the grid is synchronized with the currency manager make the
			// current row the active row.
			//
			UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;
			if ( null != ultraGrid && ultraGrid.SyncWithCurrencyManager &&
				BindingManager != null && BindingManager.Position >= 0 )
			{
				// A dirty collection is not read here. Otherwise it would be synced in the middle
				// of the event.
				if ( null == rows || !rows.IsRowsDirty )
				{
					// Call lighter weight version of GetCurrentRow since it
					// will correctly set the TempActiveRow. This will
					// eliminate unwanted side effects
					//
					UltraGridRow newActiveRow = !this.Layout.Grid.RowSynchronizationSuspended
						? this.GetCurrentRow( false ) : this.GetCurrentRow( false, true );

					if ( null != newActiveRow )
					{
						if ( null != this.Layout.Grid.ActiveRow )
						{
							// The current active row is flagged so that a row edit template closes
							// when the active row changes through currency.
							this.Layout.Grid.ActiveRow.forceTemplateCloseOnActionRowChanged = true;
						}
						// TempActiveRow is set instead of ActiveRow, to avoid the side effects of
						// a full activation.
						this.Layout.Grid.TempActiveRow = newActiveRow;
					}
				}
			}

			// Slave combo may need to know this to process shift-ins correctly.
			//
			if ( this.Layout.Grid is UltraCombo)
				((UltraCombo)this.Layout.Grid).SyncSelectedRowWithCurrencyManager( true );
		}

		internal UltraGridRow GetCurrentRow( bool ensureExpanded )
		{
			return this.GetCurrentRow( ensureExpanded, false );
		}

		internal UltraGridRow GetCurrentRow( bool ensureExpanded, bool dontSyncRows )
		{
			if ( null == this.bindingManager )
				return null;
			
			if ( this.parentBand == null )
			{
				int rowCount = false == dontSyncRows ? this.layout.Rows.ActualRowsCount : this.layout.Rows.ActualRowsCount_NoSync;

				// The position can be -1 or past the synced count. Only a position below the count
				// is looked up. A negative position is passed to the lookup helper as is.
				if ( this.bindingManager.Position < rowCount )
					return this.layout.Rows.GetRowWithListIndexHelper( this.bindingManager.Position, dontSyncRows );
				else
					return null;
			}
			else
			{
				// Child bands resolve their current row through the parent band's current row.
				// This recurses up to the root band.
				UltraGridRow parentRow = this.parentBand.GetCurrentRow( ensureExpanded, dontSyncRows );
				
				if ( null != parentRow )
				{
					// if the parent row was not expanded causing 
					// the child list to be empty then expand the parent
					//
					if ( ensureExpanded && false == parentRow.Expanded )
					{
						// Expanding can be cancelled. If the row is still collapsed, there is no
						// child row to return.
						parentRow.Expanded = true;
						if ( !parentRow.Expanded )
							return null;
					}

					UltraGridChildBand childBand = parentRow.ChildBands[this];

					// A child list with no current item (position -1) yields null.
					if ( null != childBand && this.bindingManager.Position >= 0 )
                    {
                        RowsCollection rows = childBand.TopLevelRows;
						int rowCount = false == dontSyncRows ? rows.ActualRowsCount : rows.ActualRowsCount_NoSync;
                        if ( this.bindingManager.Position < rowCount )
                            return rows.GetRowWithListIndexHelper( this.bindingManager.Position, dontSyncRows );
					}
				}
			}

			return null;
		}
				

		internal void UnWireDataSource()
		{
			if ( null != this.bindingManager )
			{
				if ( binding_debug )
					System.Diagnostics.Debug.WriteLine( "Unwiring: " + this.Key );

				// Handlers are only attached when the binding manager is a CurrencyManager, and
				// are removed under the same condition, mirroring WireDataSource.
				System.Windows.Forms.CurrencyManager bm = this.BindingManager as System.Windows.Forms.CurrencyManager;
						
				if (null != bm)
				{
					bm.CurrentChanged -= this.currentChangedHandler;
					
					bm.PositionChanged -= this.positionChangedHandler;
					
					bm.ItemChanged -= this.itemChangedHandler;
				}

				this.bindingManager.Bindings.CollectionChanged -= this.bindingsChangedHandler;

				this.UnHookFromBindingList( );

				this.bindingManager = null;

				this.lastBoundList = null;

				if ( null != this.rowEditTemplate )
				{
					this.rowEditTemplate.Initialize( null );
					this.rowEditTemplate = null;
				}
			}

			// always clear this
			this.cachedList = null;
		}

		private void WireDataSource()
		{
			if ( null != this.bindingManager )
			{
				// When only the data structure is being extracted, no events are wired and
				// lastBoundList stays unchanged.
				if ( this.Layout != null && this.Layout.ExtractDataStructureOnly )
				{
					return;
				}

				if ( binding_debug )
					System.Diagnostics.Debug.WriteLine( "Wiring: " + this.Key );

				System.Windows.Forms.CurrencyManager bm = this.BindingManager as System.Windows.Forms.CurrencyManager;

				if ( null == this.currentChangedHandler )
				{
					this.currentChangedHandler = new EventHandler( this.DataSource_CurrentChanged );
					this.positionChangedHandler = new EventHandler( this.DataSource_PositionChanged );
				}
						
				if (null != bm)
				{
					bm.CurrentChanged += this.currentChangedHandler;
					
					bm.PositionChanged += this.positionChangedHandler;				
					
					bm.ItemChanged += this.itemChangedHandler;
				}

				this.bindingManager.Bindings.CollectionChanged += this.bindingsChangedHandler;

				this.EnsureProperlyHookedIntoBindingListListChanged();

				// This records the list that the CurrentChanged handler tests for
				// IUltraDataRowsCollection.
				this.lastBoundList = this.List;

				if ( null != this.rowEditTemplate )
				{
					this.rowEditTemplate.Initialize( this );
				}
			}
		}

		internal void CalculateBandMetrics(UltraGridBand priorBand)
		{
			int availableExtent		= 0;

			int colWidth;
			
			bool firstItem			= true;

			this.bandExtent_BeforeAutoFitExtendLastColumn		= 0;

			// remember the current extent
			// 
			int priorExtent = this.extent;

			this.Layout.ValidateSynchronizedColLists();

			// Reset the synchronizationAdjustment to 0.
			// 
			this.synchronizationAdjustment = 0;

			ColScrollRegion exclusiveColScrollRegion		= null;

			HeaderBase lastHeader = null;

			// Get all ordered headers (column or group) and loop through
			// them.
			// 
			List<HeaderBase> orderedHeaders = this.GetAllOrderedHeaders();

			ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;

			foreach ( HeaderBase header in orderedHeaders )
			{
				// For each header, initialize it's synchronization. This will ensure that the
				// column's adjustment is initialized and that the later synchronization stuff
				// will run correctly.
				// 
				header.InitSynchronization();

				// Hidden headers get origin 0 and are not counted in the band extent.
				if ( header.Hidden )
				{
					header.SetOrigin( 0 );
					continue;
				}

				// With row layout, origins and group widths come from the cached row layout
				// rectangles. The extent is computed separately by GetExtentLayout.
				if ( this.UseRowLayoutResolved )
				{
					header.SetOrigin( ((IProvideRowLayoutColumnInfo)header).RowLayoutColumnInfo.CachedHeaderRect.Left );

					GroupHeader groupHeader = header as GroupHeader;
					if ( null != groupHeader )
						groupHeader.Group.SetWidth( ((IProvideRowLayoutColumnInfo)header).RowLayoutColumnInfo.CachedHeaderRect.Width, false, false, false, false );
					
					continue;
				}

				exclusiveColScrollRegion = header.ExclusiveColScrollRegion;

				// Headers in an exclusive column scroll region are sized by that region and do not
				// advance the shared origin.
				if ( null != exclusiveColScrollRegion )
				{
					exclusiveColScrollRegion.AdjustExclusiveWidth( header, viewStyle );

					continue;
				}

				// Get the header's extent
				// 
				colWidth = header.Extent;

				header.FirstItem = firstItem;

				// Set the origin based on the availableWidth.
				// 
				header.SetOrigin( availableExtent );

				header.LastItem = false;


				// Zero-width headers take the current origin but never become the first or last
				// item, and they do not advance the origin.
				if ( colWidth > 0 )
				{
					// Add the column's extent to the available width
					// 
					availableExtent += header.Extent;

					// First item is false after one item is added
					// 
					firstItem = false;

					lastHeader = header;
				}
			}

			// Turn on LastItem for last header we came across. We can't do it
			// above since we don't know which is actually the last till we 
			// have gone thru all the headers.
			//
			if ( null != lastHeader )
				lastHeader.LastItem = true;
			
			// In card-view, the extent would be fixed (extent of a single card)
			// Note that even though one row is visible at a time, the band will
			// be made as extented so that we still get a horizontal scrollbar for
			// that row.
			//
			if ( this.CardView )
				this.extent = 1;
			else if ( this.UseRowLayoutResolved )
				this.extent = this.GetExtentLayout();
			else
				this.extent = availableExtent;

            // We should always add the PreRowAreaExtent to the extent. 
			//			
            if (this.extent >= 1)
                this.extent += this.PreRowAreaExtent;
            else
                this.extent += this.RowSelectorExtent + this.PreRowAreaExtent; 

			if ( this.HiddenResolved && this.UseRowLayoutResolved && this.layout.Grid != null && this.layout.Grid.DesignMode == true )
				return;

			// Now set our band's origin based on the prior band
			// 
			viewStyle.AdjustBandOrigin( this, priorBand, ref this.origin );

			// The caption extent is handled by the bandset during the measuring stage

			UltraDropDownBase dropdown = this.layout.Grid as UltraDropDownBase;

			// A dropdown is resized only when the extent actually changed, and not while column
			// scroll region metrics are still being initialized.
			if (null != dropdown && priorExtent != this.extent && false == this.Layout.ColScrollRegions.InitializingMetrics)
			{
				dropdown.ReCalculateDropDownSize(true, false);
			}

			// use this to work around the exclusize colregion autofit problem
			this.bandExtent_BeforeAutoFitExtendLastColumn = this.extent;

		}

		internal void ResetBandOrigins( bool adjustChildBandsAlso )
		{
			this.layout.ViewStyleImpl.AdjustBandOrigin( this, this.parentBand, ref this.origin );

			if ( !adjustChildBandsAlso )
				return;
			
			// Now fix origins of children band and their children bands and so on...
			//
			for ( int i = this.Index + 1; i < this.Layout.SortedBands.Count; ++i )
			{
				UltraGridBand band = this.Layout.SortedBands[ i ];

				if ( this == band.ParentBand )
					band.ResetBandOrigins( adjustChildBandsAlso );
			}
		}

		internal int OverallWidth
		{
			get
			{
				return this.extent;
			}
		}

		// Method to sync up the cols extent of this band and its
		// associated col scroll region
		// 
		internal void SynchronizeColWidths()
		{
			HeadersCollection headers = this.OrderedHeaders;

			ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;

			for ( int i = 0, count = headers.Count; i < count; i++ )
			{
				HeaderBase header = headers[ i ];

				header.Synchronize();
			}

            // if any sync caused an width change then add it
			// to the bands overall extent. that way we can
            // update the caption extent after the regions rect
            // is updated
            //
			if ( 0 != this.synchronizationAdjustment )
			{
				// Width changes from synchronizing headers grow the band. Descendant band origins
				// are shifted by the same amount, and the adjustment is reset so it is not applied
				// twice.
				this.extent += this.synchronizationAdjustment;

				// also remember the new value for autofit purposes
				this.bandExtent_BeforeAutoFitExtendLastColumn = this.extent;
					
				if ( null != viewStyle )
				{
					viewStyle.AdjustDescendantBandOrigins( this, this.synchronizationAdjustment );
				}
					
				this.synchronizationAdjustment = 0;
			}
	 
		}
		

		// Updates the scroll ranges of the exclusive col scroll regions.
		//
		internal void UpdateExclusizeColRegionWidths()
		{
			if ( this.CardView )
			{
				foreach ( ColScrollRegion csr in this.Layout.ColScrollRegions )
				{
					if ( csr.IsExclusive )
						csr.UpdateExclusiveWidthWithCardBand( this );
				}
				return;
			}

			HeadersCollection headers = this.OrderedHeaders;			

			for ( int i = 0; i < headers.Count; i++ )
			{
				HeaderBase header = headers[ i ];

				// Only do this for visible columns
				// 
				if ( ! header.Hidden )
				{
					// See if this column has an exclusive col scroll region
					// 
					ColScrollRegion colScrollRegion = header.ExclusiveColScrollRegion;

					// Now sync the widths up
					// 
					if ( null != colScrollRegion )
						colScrollRegion.UpdateExclusiveWidth( header );
				}
			}
		}

		internal bool HasChildBands()
		{			
			return this.HasChildBands( true );
		}

		internal bool HasChildBands( bool visibleBandsOnly )
		{			
			return ( 0 < this.GetChildBandCount( visibleBandsOnly ) );
		}

		internal int PreRowAreaExtent
		{
			get
			{
				if ( this.CardView )
				{
					int retValue = 0;

					// respects 'Indentation' property
					// 
					if ( -1 != this.indentation )
						return this.indentation;

					// if this is a child band then use maximum width
					// of the parent's child bands that are not in card view
					//
					if ( null != this.parentBand )
					{
						// respect this band's width...
						// 
						retValue = 8;

						for ( int i = 1; i < this.Layout.SortedBands.Count; i++ )
						{
							UltraGridBand siblingBand = this.Layout.SortedBands[ i ];

							if ( siblingBand.ParentBand == this.parentBand && false == siblingBand.CardView )
								retValue = System.Math.Max( retValue, siblingBand.PreRowAreaExtent );
						}
					}
					return retValue;
				}

				// Calc row selectors and the row expansion indicator extents only
				// when the grid they belong to is a UltraGrid.
				//
				if ( ! ( this.Layout.Grid is UltraGrid ) )
					return 0;

				int width = 0;

				// Do this for groupby column as well.
				// 
				ShowExpansionIndicator showIndic = this.ExpansionIndicatorResolved;
				if ( ShowExpansionIndicator.Always == showIndic || ShowExpansionIndicator.CheckOnDisplay == showIndic || ShowExpansionIndicator.CheckOnExpand == showIndic )
					width = this.PreRowSelectorWidth; 
				else if ( this.layout.ViewStyleImpl.IsMultiBandDisplay )
				{
					if ( null != this.ParentBand && !this.HasGroupBySortColumns )
						width = this.PreRowSelectorWidth;
					// in multiband mode we should always reserve space 
					// for the line if this band has child bands
					else if ( this.GetChildBandCount( true ) > 0 )
						width = this.PreRowSelectorWidth;
				}

				// Take into consideration the indentation.
				//
				int indent = this.indentation;
				// A non-default indentation replaces the computed width, even when that width is
				// larger.
				return ( -1 != indent ) ? indent : width;
			}
		}

		private int CalcRowConnectorLineOffsetHelper( )
		{
			int offset = this.PreRowSelectorWidth;
			
			// If indentation is set and less than the pre row selector
			// width, take the indentation to determine where to
			// draw the link line.
			//
			if ( -1 != this.indentation && this.indentation < offset )
				offset = this.indentation;

			// Halving puts the connector line in the middle of the pre-row area, or of the
			// indentation when that is smaller. Example: a width of 17 truncates to 8.
			offset = (int)( offset / 2 ); 

			return offset;
		}

		/// <summary>
		/// Determines if the band has it's own row connectors
		/// </summary>
		private bool HasIndependentRowConnectorsFromSiblingBands
		{
			get
			{
				return		( null == this.parentBand )
						||	( this.HasGroupBySortColumns )
						||	( this.CardView );
			}
		}

		private int CalcRowConnectorLineOffset()
		{
			int offset = this.CalcRowConnectorLineOffsetHelper( );

			// Row connectors from a band can extend up to and through the siblings of the band 
			// in question. However, the cardview style and the presence of group by rows 
			// force independent connectors.
			//	
			if ( false == this.HasIndependentRowConnectorsFromSiblingBands )
			{
				// The sorted band array does not have the siblings at consecutive
				// indexes, so we search the entire collection.
				// 
				BandsCollection sortedBands = null != this.Layout ? this.Layout.SortedBands : null;

				int index = this.Index;
				// Sibling bands are not adjacent in SortedBands, so both directions are scanned.
				// The offset shrinks to the smallest offset among siblings that share connectors,
				// so that one line runs through all of them.
				if ( index > 0 && null != sortedBands )
				{
					for ( int i = index - 1; i >= 0; i-- )
					{
						UltraGridBand prev = sortedBands[ i ];

						if ( prev.parentBand != this.parentBand )
							continue;
				
						// Siblings that have groupby rows or are card-view style also have independent
						// row connectors so the link lines for them will not extend through from
						// this band so we can stop the search.
						//
						if ( prev.HasIndependentRowConnectorsFromSiblingBands )
							break;

						offset = System.Math.Min( offset, prev.CalcRowConnectorLineOffsetHelper( ) );

					}
					
					for ( int i = index + 1, count = sortedBands.Count; i < count; i++ )
					{
						UltraGridBand next = sortedBands[ i ];

						if ( next.parentBand != this.parentBand )
							continue;

						// Siblings that have groupby rows or are card-view style also have independent
						// row connectors so the link lines for them will not extend through from
						// this band so we can stop the search.
						//
						if ( next.HasIndependentRowConnectorsFromSiblingBands )
							break;

						offset = System.Math.Min( offset, next.CalcRowConnectorLineOffsetHelper( ) );

					}
				}
			}

			return offset;
		}

		internal int RowConnectorLineOffset
		{
			get
			{
				// Use the cached value if the verifyVersion hasn't changed
				//
				if ( null == this.layout || this.verifiedGrandVerifyVersion != this.layout.GrandVerifyVersion )
				{
					this.cachedRowConnectorLineOffset = this.CalcRowConnectorLineOffset();

					if ( null != this.layout )
						this.verifiedGrandVerifyVersion = this.layout.GrandVerifyVersion;
				}

				return this.cachedRowConnectorLineOffset;
			}
		}

		#region RowSelectorExtent

		/// <summary>
		/// Returns the width in pixels that row selectors in the band are equal to.
		/// </summary>
		internal int RowSelectorExtent
		{
			get
			{
				return
					this.RowSelectorWidthResolved;
			}
		}

		/// <summary>
		/// Returns the resolved width of the band's row selectors in the cell area.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The width of a band's row selectors can be configured by setting the band's <see cref="UltraGridOverride.RowSelectorWidth"/> property.
		/// By default, the width is set to the band's <see cref="UltraGridLayout.RowSelectorWidthDefault"/> property.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> The <b>RowSelectorWidthResolved</b> value will be <b>0</b> if the <see cref="UltraGridOverride.RowSelectors"/> property for the band is not set to true
		/// by either way of the hierarchical inheritance order that will resolve it such as the <see cref="UltraGridBand.Override"/>, the layout's
		/// <see cref="UltraGridLayout.Override"/> or the grid's <see cref="UltraGrid.DisplayLayout"/> properties.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraGridOverride.RowSelectorWidth"/>
		/// <seealso cref="UltraGridOverride.RowSelectors"/>
		/// <seealso cref="UltraGridLayout.RowSelectorWidthDefault"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int RowSelectorWidthResolved
		{
			get
			{
				// A width is returned only with row selectors on and in an UltraGrid. An override
				// value is used only when it has been explicitly set.
				return this.HasRowSelectors && this.layout.Grid is UltraGrid
					? this.HasOverride && this.overrideObj.ShouldSerializeRowSelectorWidth() ? this.overrideObj.RowSelectorWidth : this.layout.GetRowSelectorWidthDefault( this )
					: 0;
			}
		}
		#endregion //RowSelectorExtent

		#region GetIdealCompressedCardViewButtonSize
		internal System.Drawing.Size GetIdealCompressedCardViewButtonSize(bool imageOnly = false)
		{
			Size result;

			if (this.Layout.ThemesBeingUsed)
			{
				Graphics g = this.Layout.GetCachedGraphics();
				if (null != g)
				{
					// The graphics may be null in the designer right after the grid has been dropped
					// on the form.

					Size expandButtonSize = Infragistics.Win.XPThemes.Explorer.GetButtonSize(
						Infragistics.Win.ThemedExplorer.ExplorerButtonType.NormalGroupCollapse,
						Infragistics.Win.ThemedExplorer.ExplorerButtonState.Normal,
						g);

					Size collapseButtonSize = Infragistics.Win.XPThemes.Explorer.GetButtonSize(
						Infragistics.Win.ThemedExplorer.ExplorerButtonType.NormalGroupExpand,
						Infragistics.Win.ThemedExplorer.ExplorerButtonState.Normal,
						g);

					this.Layout.ReleaseCachedGraphics(g);
					g = null;

					// The button is sized to fit both the expanded and collapsed images, whichever
					// is larger in each dimension.
					result = new Size(
						Math.Max(expandButtonSize.Width, collapseButtonSize.Width),
						Math.Max(expandButtonSize.Height, collapseButtonSize.Height));
				}
				else
					result = new Size(18, 18);
			}
			else
			{
				result = new Size(12, 12);
			}

			if ( imageOnly == false )
				result = this.AdjustForTouchMode( result );

			return result;

		}
		#endregion //GetIdealCompressedCardViewButtonSize

		#region CardCaptionHeight
		internal int CardCaptionHeight
		{
			get
			{
				if ( !this.CardSettings.ShowCaption )
					return 0;

				if ( false == this.isCardCaptionFontHeightCached )
				{
					int height = 0;
					UltraGridOverride lowestLevelOverride = this.LowestLevelOverride;

					if ( null != lowestLevelOverride )
					{
						height = this.GetBLOverrideAppearanceFontHeight(
							UltraGridOverride.OverrideAppearanceIndex.CardCaption, false, StyleUtils.Role.CardCaption, Infragistics.Win.AppStyling.RoleState.Normal );

						int selectedHeight = this.GetBLOverrideAppearanceFontHeight(
							UltraGridOverride.OverrideAppearanceIndex.SelectedCardCaption, false, StyleUtils.Role.CardCaption, Infragistics.Win.AppStyling.RoleState.Selected );

						height = Math.Max( selectedHeight, height );

						int activeHeight = this.GetBLOverrideAppearanceFontHeight(
							UltraGridOverride.OverrideAppearanceIndex.ActiveCardCaption, false, StyleUtils.Role.CardCaption, Infragistics.Win.AppStyling.RoleState.Active );

						height = Math.Max( activeHeight, height );
					}

					// A font height of 0 from the overrides falls back to the layout's default
					// font height.
					if ( 0 == height )
						height = this.layout.DefaultFontHeight; 

					// Ensure that the card caption is tall enough to accomodate the button
					//
					height = Math.Max(height, 4 + this.GetIdealCompressedCardViewButtonSize().Height);					

					this.cachedCardCaptionFontHeight = height; 
					this.isCardCaptionFontHeightCached = true;
				}

				int retVal = this.cachedCardCaptionFontHeight;

				// The cached value is for one caption line and is multiplied by the current
				// CaptionLines on each read.
				retVal = retVal * this.CardSettings.CaptionLines;

				return retVal; 
			}
		}
		#endregion //CardCaptionHeight

		#region CardHeightCompressed
		internal int CardHeightCompressed
		{
			get
			{
				int border = this.layout.GetBorderThickness( this.BorderStyleRowResolved );

				return this.CardCaptionHeight + ( 2 * border );
			}
		}
		#endregion //CardHeightCompressed

		#region CardHeight
		internal int CardHeight
		{
			get
			{
				// With row layout, the cached height is overwritten from the preferred layout
				// sizes on every call, so the summing below runs only when that height is below 1.
				if ( this.UseRowLayoutResolved )
				{
					if ( this.AreColumnHeadersInSeparateLayoutArea )
						this.cachedCardHeight = Math.Max( this.PreferredHeaderLayoutSize.Height, this.PreferredRowLayoutSize.Height );
					else
						this.cachedCardHeight = this.PreferredRowLayoutSize.Height;
				}

				if ( this.cachedCardHeight < 1 )
				{                   
					int height = 0;

					for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
					{
						HeaderBase header = this.OrderedHeaders[i];
						if ( !header.Hidden )
						{
							GroupHeader groupHeader = header as GroupHeader;
							if (null != groupHeader)
							{
								UltraGridGroup group = groupHeader.Group;
								foreach (UltraGridColumn col in group.ColumnsResolved)
								{
									if (col.HiddenResolved == false)
										height += col.CardCellHeight;
								}
							}
							else
							{
								ColumnHeader columnHeader = header as ColumnHeader;
								if (null != columnHeader)
									height += columnHeader.Column.CardCellHeight;
							}
						}
					}

					this.cachedCardHeight = height;
				}

				int border = this.layout.GetBorderThickness( this.BorderStyleRowResolved );

				return this.cachedCardHeight + this.CardCaptionHeight + ( 2 * border );
			}
		}
		#endregion //CardHeight

		#region CardLabelWidthResolvedHelper
		internal int CardLabelWidthResolvedHelper( bool forWrapHeaderTextCalculations )
		{
            // Labels are hidden when column headers are off, unless the band uses group layout
            // with group headers showing.
            if (false == this.ColHeadersVisible && (this.RowLayoutStyle != RowLayoutStyle.GroupLayout || !this.GroupHeadersVisible))
				return 0;

			if ( this.CardSettings.LabelWidth > 0 )
				return this.CardSettings.LabelWidth;

			if ( this.UseRowLayoutResolved )
				return this.PreferredHeaderLayoutSize.Width;

			int fixedCardLabelArea = this.cachedCardLabelAreaWidth;

			// If the value is dirty, we need to recalculate it.
			// Don't use the cache when wrapping the header text so we get the correct value.
			if ( fixedCardLabelArea < 1 || forWrapHeaderTextCalculations )
			{
				int gridWidth = 0;

				if ( null != this.Layout.Grid &&
					null != this.Layout.Grid.ControlForGridDisplay &&
					this.Layout.Grid.ControlForGridDisplay.Created &&
					this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
				{
					gridWidth = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle.Width
						- 2 * this.layout.GetBorderThickness( this.layout.BorderStyleResolved );

					if ( this.layout.AutoFitAllColumns )
						gridWidth -= this.GetOrigin( BandOrigin.RowSelector );

					// A grid narrower than 10 pixels returns 10 at once, without updating the
					// cache.
					if ( gridWidth < 10 )
						return 10;
				}

				if ( false == forWrapHeaderTextCalculations )
				{
					// Take into account multicell headers when determining the card area label width.
					// We should only be looking at visible headers.
					//
					for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
					{
						HeaderBase header = this.OrderedHeaders[i];

						if ( !header.Hidden )
						{
							GroupHeader groupHeader = header as GroupHeader;
							if (null != groupHeader)
							{
								UltraGridGroup group = groupHeader.Group;

								foreach (UltraGridColumn col in group.ColumnsResolved)
								{
									if (col.HiddenResolved == false)
									{
										fixedCardLabelArea = Math.Max(fixedCardLabelArea, col.CardLabelSize.Width);
									}

								}
							}
							else
							{
								ColumnHeader columnHeader = header as ColumnHeader;
								if (null != columnHeader)
								{
									fixedCardLabelArea = Math.Max(fixedCardLabelArea, columnHeader.Column.CardLabelSize.Width);
								}
							}
						}
					}
				}

				// If we were able to obtain the grid width, we don't want the label taking up more
				// then 75% of the grid width.
				if ( gridWidth > 0 )
                {
					// Example: a grid width of 400 caps the label area at 300.
					fixedCardLabelArea = Math.Min( fixedCardLabelArea, gridWidth * 3 / 4 ); // 75% of the grid width
				}

				// Don't use the cache when wrapping the header text so we get the correct value.
				if ( false == forWrapHeaderTextCalculations )
					this.cachedCardLabelAreaWidth = fixedCardLabelArea;
				
			}

			return fixedCardLabelArea;
		}
		#endregion //CardLabelWidthResolvedHelper

		#region CardLabelWidthResolved
		/// <summary>
		/// Returns the width in pixels of the card label area as it is currently displayed in cardview mode.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// If this value is <b>0</b>, it indicates that the card label area is not displayed in cardview. 
        /// If the card settings specify a label width, that value is returned. If the band is using RowLayout, 
        /// the width of the <see cref="UltraGridBand.PreferredHeaderLayoutSize">PreferredHeaderLayoutSize</see> is returned.
        /// Otherwise the value is the greatest <see cref="UltraGridColumn.CardLabelSize">CardLabelSize</see> width of the 
        /// visible columns, limited to 3/4 of the display width of the control.
        /// </p>
        /// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int CardLabelWidthResolved
		{
			get
			{
				return this.CardLabelWidthResolvedHelper( false );
			}
		}
		#endregion //CardLabelWidthResolved

		#region CardCellAreaWidth
		private int CardCellAreaWidth
		{
			get
			{
				if ( this.UseRowLayoutResolved )
					return this.PreferredRowLayoutSize.Width;

				if ( this.cachedCardCellAreaWidth < 1 )
				{
					int maxWidth = 0;

					int gridWidth = 0;

					if ( null != this.Layout.Grid &&
						null != this.Layout.Grid.ControlForGridDisplay &&
						this.Layout.Grid.ControlForGridDisplay.Created &&
						this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
					{
						gridWidth = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle.Width
							- 2 * this.layout.GetBorderThickness( this.layout.BorderStyleResolved );

						if ( this.layout.AutoFitAllColumns )
							gridWidth -= this.GetOrigin( BandOrigin.RowSelector );

						// Cell area width is whatever grid width remains after the label area.
						gridWidth -= this.CardLabelWidthResolved;

						if ( gridWidth < 10 )
							return 10;
					}

					for ( int i = 0; i < this.OrderedHeaders.Count; i++ )
					{
						HeaderBase header = this.OrderedHeaders[i];

						if ( !header.Hidden )
						{
							GroupHeader groupHeader = header as GroupHeader;
							if (null != groupHeader)
							{
								UltraGridGroup group = groupHeader.Group;
								foreach (UltraGridColumn col in group.ColumnsResolved)
								{
									if (col.HiddenResolved == false )
									{
										maxWidth = Math.Max(maxWidth, col.CellWidthDefault);

									}
								}
							}
							else
							{
								ColumnHeader columnHeader = header as ColumnHeader;
								if (null != columnHeader)
								{
									maxWidth = Math.Max(maxWidth, columnHeader.Column.CellWidthDefault);
								}
							}
						}
					}
					if ( gridWidth > 0 )
						maxWidth = Math.Min( maxWidth, gridWidth );

					// The cache uses values below 1 to mean dirty, so at least 1 is stored and the
					// width is not recalculated on every read.
					this.cachedCardCellAreaWidth = Math.Max( 1, maxWidth );
				}

				return this.cachedCardCellAreaWidth;
			}
		}
		#endregion //CardCellAreaWidth

		#region CardWidth
		/// <summary>
		/// Returns the width in pixels of an individual card as it is currently displayed in cardview mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the <see cref="UltraGridBand.CardSettings"/> specify a width, then this value is used. 
		/// If the band uses RowLayout or the card style has merged labels, this value equals the width of the 
		/// card cell area. Otherwise it equals the width of the card cell area plus the 
		/// <see cref="UltraGridBand.CardLabelWidthResolved"/> value of the band.
		/// </p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int CardWidthResolved
		{
			get
			{
				if ( this.CardSettings.Width > 0 )
					return this.CardSettings.Width;

				if ( this.UseRowLayoutResolved || Infragistics.Win.UltraWinGrid.CardStyle.MergedLabels == this.CardSettings.StyleResolved )
					return this.CardCellAreaWidth;

				return this.CardCellAreaWidth + this.CardLabelWidthResolved;
			}
		}
		#endregion //CardWidth

		#region CardMergedLabelAreaWidth
		internal int CardMergedLabelAreaWidth
		{
			get
			{
                if (Infragistics.Win.UltraWinGrid.CardStyle.MergedLabels == this.CardSettings.StyleResolved)
					return this.CardLabelWidthResolved;

				return 0;
			}
		}
		#endregion //CardMergedLabelAreaWidth

		#region CardSpacingVertical
		internal int CardSpacingVertical
		{
			get
			{
				// We always need to account for both sides.
				return this.CardSpacingResolved * 2;
			}
		}
		#endregion //CardSpacingVertical

		#region CardSpacingHorizontal
		internal int CardSpacingHorizontal
		{
			get
			{
				// The left side is already accounted for in the CardArea Margins. We just 
				// need to account for the Right side of the last card.
				return this.CardSpacingResolved;
			}
		}
		#endregion //CardSpacingHorizontal

		#region GetHeightAvailableForCards
		/// <summary>
		/// Returns the height available for cards in the card area.
		/// </summary>
		/// <param name="totalCardAreaHeight">Total height of the card area including the card area settings</param>
		/// <returns></returns>
		internal int GetHeightAvailableForCards( int totalCardAreaHeight )
		{
			int cardAreaBorder = this.layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			// Margins and borders apply on both sides. The horizontal scrollbar height is reserved
			// below the cards.
			return totalCardAreaHeight -
				2 * ( this.CardAreaMarginsResolved + cardAreaBorder ) -
				this.CardAreaHorizontalScrollbarHeightResolved;
		}
		#endregion //GetHeightAvailableForCards

		#region GetWidthAvailableForCards
		/// <summary>
		/// Returns the width available for cards in the card area.
		/// </summary>
		/// <param name="totalCardAreaWidth">Total width of the card area including the label area in separate card mode</param>
		/// <returns></returns>
		internal int GetWidthAvailableForCards( int totalCardAreaWidth )
		{
			int cardAreaBorder = this.layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			// In merged-label style the shared label area takes up part of the card area width.
			return totalCardAreaWidth -
				2 * ( this.CardAreaMarginsResolved + cardAreaBorder ) -
				this.CardMergedLabelAreaWidth;
		}
		#endregion //GetWidthAvailableForCards

		#region GetTotalRowsInCardArea
		internal int GetTotalRowsInCardArea( int totalCardAreaHeight )
		{
			// height of a single card
			int height = this.CardHeight;

			// get total available height and remove one card height from it
			int widthAvailable = GetHeightAvailableForCards( totalCardAreaHeight ) - height;

			// one card is visible by default
			int visibleRows = 1;

			// At least one card is always reported, even when the area is shorter than a card.
			// Extra rows are counted only in the space left after the first card. Example:
			// available 300, card height 100, vertical spacing 10 gives 1 + 200/110 = 2 rows.
			if ( widthAvailable > 0 )
				visibleRows += widthAvailable / Math.Max( 1, height + this.CardSpacingVertical );

			// if this band has a max. limit on card rows respect that
			if ( this.CardSettings.MaxCardAreaRows > 0 )
				visibleRows = Math.Min( this.CardSettings.MaxCardAreaRows, visibleRows );

			return visibleRows;
		}
		#endregion //GetTotalRowsInCardArea

		#region GetTotalColsInCardArea
		internal int GetTotalColsInCardArea( int totalCardAreaWidth )
		{
			// width of a single card
			int width = this.CardWidthResolved;

			// get total available width and remove one card width from it
			int widthAvailable = GetWidthAvailableForCards( totalCardAreaWidth ) - width;

			int visibleCols = 1;

			// Same scheme as rows, with the divisor clamped to at least 1. Example: available 500,
			// card 150, spacing 5 gives 1 +
			// 350/155 = 3 cards.
			if ( widthAvailable > 0 )
				visibleCols += widthAvailable / Math.Max( 1, width + this.CardSpacingHorizontal );

			// if this band has a max. limit on card cols respect that
			if ( this.CardSettings.MaxCardAreaCols > 0 )
				visibleCols = Math.Min( this.CardSettings.MaxCardAreaCols, visibleCols );

			return visibleCols;
		}
		#endregion //GetTotalColsInCardArea

		#region CalculateRequiredCardAreaWidth

		/// <summary>
		/// Given a specific number of card columns this method will return the 
		/// width required by the layout to accomidate the cards
		/// </summary>
		/// <param name="cardColumns"></param>
		/// <returns></returns>
		internal int CalculateRequiredCardAreaWidth( int cardColumns )
		{
			// this ensures that we always calculate at least one column
			cardColumns = Math.Max( cardColumns, 1 );

			int	cardWidth			= this.CardWidthResolved;
			int	cardSpacing			= this.CardSpacingHorizontal;
			int cardAreaBorder		= this.layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			// start with margins
			int minAreaWidth = 2 * ( this.CardAreaMarginsResolved + cardAreaBorder );

			// add the merged label area
			minAreaWidth += this.CardMergedLabelAreaWidth;

			// always add one last extra spacing
			minAreaWidth += cardSpacing;

			// now add the extents of each card plus the spacing between each card
			minAreaWidth += cardColumns * cardWidth;
			// Spacing between cards is one fewer than the card count, and the single trailing
			// spacing was added above. Example: 3 cards of 150 with spacing 5 and margins plus
			// borders of 2*(4+1)=10 gives 10+5+450+10 = 475.
			minAreaWidth += (cardColumns-1) * cardSpacing;

			return minAreaWidth;
		}
		#endregion //CalculateRequiredCardAreaWidth

		#region CalculateRequiredCardAreaHeight

		/// <summary>
		/// Given a specific number of card rows this method will return the 
		/// height required by the layout to accomidate the cards
		/// </summary>
		/// <param name="cardRows"></param>
		/// <returns></returns>
		internal int CalculateRequiredCardAreaHeight( int cardRows )
		{
			// this ensures that we always calculate at least one row
			cardRows = Math.Max( cardRows, 1 );

			int	cardHeight			= this.CardHeight;
			int	cardSpacing			= this.CardSpacingVertical;
			int cardAreaBorder		= this.layout.GetBorderThickness( this.BorderStyleCardAreaResolved );

			// start with margins
			int minAreaHeight = 2 * ( this.CardAreaMarginsResolved + cardAreaBorder );

			// always add this what if there is a scrollbar visible below the cards since it take up space.
			minAreaHeight += this.CardAreaHorizontalScrollbarHeightResolved;

			// now add the extents of each card plus the spacing between each card
			minAreaHeight += cardRows * cardHeight;
			// Vertical spacing already counts both sides of a card (CardSpacingResolved * 2), so
			// each gap between rows uses the doubled value.
			minAreaHeight += (cardRows-1) * cardSpacing;

			return minAreaHeight;
		}
		#endregion //CalculateRequiredCardAreaHeight

		#region ClearCachedHeightValues
		internal void ClearCachedHeightValues( )
		{
			// Version bumps make dependent row height caches recalculate. The flags below cover
			// the values this band caches itself.
			this.BumpMajorRowHeightVersion();

			// Clear the min row height cache so the band will recalculate it next time around.
			//
			this.isMinRowHeightCached = false;
			this.isColHdrFontHeightCached = false;
			this.isGroupHdrFontHeightCached = false;

			// We also need to clear the fontheight cache.
			// 
			this.isRowFontHeightCached = false;

			this.isCardCaptionFontHeightCached = false;
			this.isCardLabelFontHeightCached = false;

			// Mark the column/group card font cache dirty too.
			// 
			this.isColumnCardFontCacheDirty = true;
			
            if (null != this.Layout)
			{
				// Bump our operations stamp
				//
				this.layout.BumpColumnHeaderHeightVersionNumber( );
			}
		}
		#endregion // ClearCachedHeightValues

		#region ValidateColumnCardFontCache
		internal void ValidateColumnCardFontCache( )
		{
			if ( this.isColumnCardFontCacheDirty )
			{
				this.isColumnCardFontCacheDirty = false;
				// Card height depends on column card fonts, so it is cleared together with the
				// fonts.
				this.cachedCardHeight = 0;
				
				// Clear font caches and font height caches.
				//
				if ( null != this.columns )
				{
					for ( int i = 0; i < this.columns.Count; i++ )
					{
						UltraGridColumn column = this.columns[i];
						column.ClearFontCache( false );
                        column.RowLayoutColumnInfo.ClearCachedRects( true, false );
					}
				}
			}
		}
		#endregion // ValidateColumnCardFontCache

		#region ClearCachedHeaderFontHeights
		internal void ClearCachedHeaderFontHeights()
		{
			this.isColHdrFontHeightCached = false;
			this.isGroupHdrFontHeightCached = false;
			this.isColumnCardFontCacheDirty = true;

			// Don't do anything if the col scroll regions are not set yet.
			if ( null != this.layout && null != this.layout.ColScrollRegions )
			{
				this.Layout.DirtyGridElement( true );

				this.Layout.ColScrollRegions.DirtyMetrics();
			}

			// Bumping the version invalidates values that are cached per GrandVerifyVersion, such
			// as the row connector offset and IsFilterUIEnabled.
			if ( null != this.layout )
				this.layout.BumpGrandVerifyVersion( );
		}
		#endregion // ClearCachedHeaderFontHeights

		#region ClearDrawCache
		
		internal void ClearDrawCache( )
		{
			this.cachedCardHeight = 0;
			this.cachedCardLabelAreaWidth = 0;
			this.cachedCardCellAreaWidth = 0;

			this.BumpCellAppearanceCacheVersion();
		}
		#endregion // ClearDrawCache

		#region HasRowSelectors
		internal bool HasRowSelectors
		{
			get
			{
				// Cards never show row selectors, whatever the resolved setting.
				if ( this.CardView )
					return false;

				return DefaultableBoolean.True == this.RowSelectorsResolved;
			}
		}
		#endregion // HasRowSelectors

		#region GetOrigin( UltraGridBand.BandOrigin area )

		/// <summary>
		/// This method returns the origin of the actual row area within the band.
		/// It accounts for the pre-row area(an area before the row, typically used for
		/// displaying band label, expansion indicators and connector lines
		/// </summary>
		/// <param name="area"></param>
		/// <returns></returns>
		public int GetOrigin(
			BandOrigin area
		)
		{
			int originMod = this.origin;

			switch ( area )
			{
				case BandOrigin.RowSelector:

					// Row selectors begin after the pre-row area. The cell area begins after both.
					// PreRowArea keeps the band origin unchanged.
					originMod += this.PreRowAreaExtent;

					break;

				case BandOrigin.RowCellArea:

					originMod += this.PreRowAreaExtent + this.RowSelectorExtent;

					break;
			}
			
			return
				originMod;
		}

		#endregion //GetOrigin( UltraGridBand.BandOrigin area )

		#region GetOrigin()

		/// <summary>
		/// This method returns the origin of the band including the origin of the pre-row area.
		/// </summary>
		/// <returns></returns>
		public int GetOrigin()
		{
			// return the origin including any pre-row area
			return 
				this.GetOrigin( BandOrigin.PreRowArea );
		}

		#endregion // GetOrigin()

		#region GetExtent(UltraGridBand.BandOrigin area)

		/// <summary>
		/// This method returns the extent of the specified area within the band.
		/// It accounts for the pre-row area(an area before the row, typically used for
		/// displaying band label, expansion indicators and connector lines
		/// </summary>
		/// <param name="area"></param>
		/// <returns></returns>
		public int GetExtent(
			BandOrigin area
		)
		{
			int extentMod = this.extent;

			switch ( area )
			{
				case BandOrigin.RowSelector:

					extentMod -= this.PreRowAreaExtent;

					break;

				case BandOrigin.RowCellArea:

					extentMod -= this.PreRowAreaExtent + this.RowSelectorExtent;

					break;
				
				case BandOrigin.PreRowArea:

					break;
			}

			return
				extentMod;
		}
		#endregion //GetExtent(UltraGridBand.BandOrigin area)

		#region GetActualWidth

		/// <summary>
		/// Returns the extent of the band including the pre-row area.
		/// </summary>
		/// <param name="ignoreDraggingWidth">Not used.</param>
		/// <returns></returns>
		internal int GetActualWidth( bool ignoreDraggingWidth )
		{
			return this.GetExtent();
		}

		#endregion // GetActualWidth
		
		#region GetExtent()

		/// <summary>
		/// This method returns the extent of the band including the extent of the pre-row area.
		/// </summary>
		/// <returns></returns>
		public int GetExtent()
		{
			return this.GetExtent( BandOrigin.PreRowArea );
		}
		#endregion //GetExtent()

		// added method to increment groupby hierarchy stamp
		//
		internal void BumpGroupByHierarchyVersion()
		{
			this.groupByHierarchyVersion++;

            if (null != this.Layout)
            {
                // When we bump a band's grouby version we need to bump
                // the layout's grand verify version since this can cause
                // the group by hierarchy to change
                //
                this.layout.BumpGrandVerifyVersion();
                // We need to bump the scrollable row count version number to recalculate
                // the group by row count.
                //
                this.layout.BumpScrollableRowCountVersion();
            }
		}
		internal int GroupByHierarchyVersion
		{
			get
			{
				return this.groupByHierarchyVersion;
			}
		}

        internal AllowRowSummaries AllowRowSummariesResolved
        {
            get
            {
                if (this.HasOverride && this.Override.ShouldSerializeAllowRowSummaries())
                    return this.Override.AllowRowSummaries;

                return this.Layout.AllowRowSummariesDefault;
            }
        }        

        internal bool IsFilterUIEnabled
        {
            get
            {
                if (null != this.Layout)
                {
                    // The cache holds only while a layout exists. Without one, the value is
                    // recalculated every time.
                    if (this.Layout.GrandVerifyVersion == this.verifiedIsFilterUIEnabledVersionNumber)
                        return this.cachedIsFilterUIEnabled;
                    this.verifiedIsFilterUIEnabledVersionNumber = this.Layout.GrandVerifyVersion;
                }

                this.cachedIsFilterUIEnabled = false;
                
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    UltraGridColumn column = this.Columns[i];
                    if (!column.HiddenResolved &&
                        DefaultableBoolean.True == column.AllowRowFilteringResolved)
                    {
                        this.cachedIsFilterUIEnabled = true;
                        break;
                    }
                }

                return this.cachedIsFilterUIEnabled;
            }
        }    

		#region ISelectionStrategyProvider

		private SelectionStrategyBase selectionStrategyRow;
		private SelectionStrategyBase selectionStrategyColumn;
		private SelectionStrategyBase selectionStrategyCell;

		/// <summary>
		/// Returns the strategy for the select type, keeping the cached one while the type and
		/// the grid stay the same. Without a grid that manages selection there is none.
		/// </summary>
		private SelectionStrategyBase GetSelectionStrategy( ref SelectionStrategyBase cached, SelectType selectType )
		{
			ISelectionManager manager = null != this.layout ? this.layout.Grid as ISelectionManager : null;
			if ( null == manager )
				return null;

			Type strategyType;
			switch ( selectType )
			{
				case SelectType.Single:
					strategyType = typeof( SelectionStrategySingle );
					break;
				case SelectType.SingleAutoDrag:
					strategyType = typeof( SelectionStrategySingleAutoDrag );
					break;
				case SelectType.Extended:
					strategyType = typeof( SelectionStrategyExtended );
					break;
				case SelectType.ExtendedAutoDrag:
					strategyType = typeof( SelectionStrategyExtendedAutoDrag );
					break;
				default:
					strategyType = typeof( SelectionStrategyNone );
					break;
			}

			if ( null == cached || cached.GetType( ) != strategyType || cached.SelectionManager != manager )
				cached = (SelectionStrategyBase)Activator.CreateInstance( strategyType, manager );

			return cached;
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow
		{
			get { return this.GetSelectionStrategy( ref this.selectionStrategyRow, this.SelectTypeRowResolved ); }
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyColumn
		{
			get { return this.GetSelectionStrategy( ref this.selectionStrategyColumn, this.SelectTypeColResolved ); }
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyCell
		{
			get { return this.GetSelectionStrategy( ref this.selectionStrategyCell, this.SelectTypeCellResolved ); }
		}

		#endregion // ISelectionStrategyProvider

		#region SelectType...Resolved, CellClickActionResolved

		// The band's override wins, then the layout's; the grid lets the user select many rows,
		// cells and columns, and the drop-downs one row.
		private SelectType GetSelectTypeResolved( SelectType? bandValue, SelectType? layoutValue )
		{
			if ( bandValue.HasValue )
				return bandValue.Value;

			if ( layoutValue.HasValue )
				return layoutValue.Value;

			return null != this.layout && this.layout.Grid is UltraGrid ? SelectType.Extended : SelectType.Single;
		}

		internal SelectType SelectTypeRowResolved
		{
			get
			{
				return this.GetSelectTypeResolved(
					this.HasOverride && this.overrideObj.ShouldSerializeSelectTypeRow( ) ? this.overrideObj.SelectTypeRow : (SelectType?)null,
					null != this.layout && this.layout.HasOverride && this.layout.Override.ShouldSerializeSelectTypeRow( ) ? this.layout.Override.SelectTypeRow : (SelectType?)null );
			}
		}

		internal SelectType SelectTypeColResolved
		{
			get
			{
				return this.GetSelectTypeResolved(
					this.HasOverride && this.overrideObj.ShouldSerializeSelectTypeCol( ) ? this.overrideObj.SelectTypeCol : (SelectType?)null,
					null != this.layout && this.layout.HasOverride && this.layout.Override.ShouldSerializeSelectTypeCol( ) ? this.layout.Override.SelectTypeCol : (SelectType?)null );
			}
		}

		internal SelectType SelectTypeCellResolved
		{
			get
			{
				return this.GetSelectTypeResolved(
					this.HasOverride && this.overrideObj.ShouldSerializeSelectTypeCell( ) ? this.overrideObj.SelectTypeCell : (SelectType?)null,
					null != this.layout && this.layout.HasOverride && this.layout.Override.ShouldSerializeSelectTypeCell( ) ? this.layout.Override.SelectTypeCell : (SelectType?)null );
			}
		}

		/// <summary>
		/// Returns what a click on a cell does: the band's override, else the layout's; by default
		/// the grid edits the cell and the drop-downs select the row.
		/// </summary>
		internal CellClickAction CellClickActionResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeCellClickAction( ) )
					return this.overrideObj.CellClickAction;

				if ( null != this.layout && this.layout.HasOverride && this.layout.Override.ShouldSerializeCellClickAction( ) )
					return this.layout.Override.CellClickAction;

				return null != this.layout && this.layout.Grid is UltraGrid ? CellClickAction.Edit : CellClickAction.RowSelect;
			}
		}

		#endregion // SelectType...Resolved, CellClickActionResolved
	

		#region Band state

		internal ColumnsCollection columns;
		private GroupsCollection groups;
		private SortedColumnsCollection sortedColumns;
		private ColumnFiltersCollection columnFilters;
		private SummarySettingsCollection summaries;
		private RowLayoutsCollection rowLayouts;
		private UltraGridCardSettings cardSettings;
		private BandHeader header;
		private BandReference calcReference;
		private bool hidden;
		private int levelCount = 1;
		private int visiblePosition;
		private int minRows;
		private int maxRows;
		private string dataMember;
		private string summaryFooterCaption;
		private string specialRowPromptField;
		private string addButtonCaption;
		private ExcludeFromColumnChooser excludeFromColumnChooser = ExcludeFromColumnChooser.Default;
		private XsdConstraintFlags xsdSuppliedConstraints;
		private LabelPosition rowLayoutLabelPosition = LabelPosition.Default;
		private RowLayoutLabelStyle rowLayoutLabelStyle;
		private RowLayoutStyle rowLayoutStyle;
		private int indentation = -1;
		private int indentationGroupByRow = -1;
		private int indentationGroupByRowExpansionIndicator = -1;

		// Binding to the data source.
		private System.Windows.Forms.BindingManagerBase bindingManager;
		private System.Collections.IList cachedList;
		private System.Collections.IList lastBoundList;
		private EventHandler currentChangedHandler;
		private EventHandler positionChangedHandler;
		private System.Windows.Forms.ItemChangedEventHandler itemChangedHandler;
		private CollectionChangeEventHandler bindingsChangedHandler;
		private bool hookIntoList;
		internal bool inAddNew;
		private UltraGridRow addedRow;
		private UltraGridRow lastAddedRow;
		private UltraGridRowEditTemplate rowEditTemplate;
		private string rowEditTemplateControlName;
		private Image rowEditTemplateRowSelectorImageDefault;

		// Ordering of the headers.
		private HeadersCollection orderedColumns;
		private HeadersCollection orderedGroups;
		private bool orderedColumnsDirty = true;
		private bool orderedGroupsDirty = true;
		private HeadersCollection tabOrderedColumns;
		private HeaderBase[] leftFixedHeadersCached;
		private HeaderBase[] rightFixedHeadersCached;
		private int fixedHeadersVerifyVersion;
		private int verifiedFixedHeadersVersion = -1;

		// Metrics.
		private int origin;
		private int extent;
		private int bandExtent_BeforeAutoFitExtendLastColumn;
		private int synchronizationAdjustment;
		private int synchronizedRowHeight;
		private int synchronizedRowHeightVersion;
		private bool isSynchronizingRowHeights;
		private int majorRowHeightVersion;
		private int verifiedGrandVerifyVersion = -1;
		private int cachedRowConnectorLineOffset;
		private int cachedRowSelectorNumberWidth = -1;
		private int cachedRowSelectorNumberWidth_VerifiedVersion = -1;
		private int cachedCardHeight;
		private int cachedCardCellAreaWidth;
		private int cachedCardLabelAreaWidth;
		private int cachedCardCaptionFontHeight;
		private int cachedCardLabelFontHeight;
		private int cachedColHdrFontHeight;
		private int cachedGroupHdrFontHeight;
		private bool isCardCaptionFontHeightCached;
		private bool isCardLabelFontHeightCached;
		private bool isColHdrFontHeightCached;
		private bool isGroupHdrFontHeightCached;
		private bool isColumnCardFontCacheDirty = true;
		private bool isGroupCardFontCacheDirty = true;
		private bool isMinRowHeightCached;
		private bool isRowFontHeightCached;
		private bool isRowHeightDirty = true;

		// Versions.
		private int columnsVersion;
		private int groupsVersion;
		private int groupByHierarchyVersion;
		private int cellAppearanceCacheVersion;
		private int mergedCellVersion;
		private int rowFiltersVersion;
		private int headerCheckBoxSynchronizationVersion;
		private int currentHeaderCheckBoxSynchronizationVersion = -1;
		private int verifiedIsFilterUIEnabledVersionNumber = -1;
		private bool cachedIsFilterUIEnabled;
		private bool allColumnsDisallowFiltering;
		private int allColumnsDisallowFilteringVersion = int.MinValue;
		private bool cachedContainsCheckboxOnTopOrBottom;
		private bool isCachedContainsCheckboxOnTopOrBottomValid;
		private Dictionary<UltraGridColumn, System.Windows.Forms.CheckState> checkStateCache = new Dictionary<UltraGridColumn, System.Windows.Forms.CheckState>( );
		private Dictionary<UltraGridColumn, bool> checkStateCacheValidHashTable = new Dictionary<UltraGridColumn, bool>( );

		// Row layout.
		internal Infragistics.Win.Layout.GridBagLayoutManager gridBagRowLayoutManager;
		private Infragistics.Win.Layout.GridBagLayoutManager gridBagHeaderLayoutManager;
		private Infragistics.Win.Layout.GridBagLayoutManager gridBagSummaryLayoutManager;
		private Infragistics.Win.Layout.GridBagLayoutManager gridBagLayoutManagerHelper;
		internal Infragistics.Win.Layout.GridBagLayoutManager groupedGridBagRowLayoutManager;
		internal Infragistics.Win.Layout.GridBagLayoutManager groupedGridBagHeaderLayoutManager;
		internal Infragistics.Win.Layout.GridBagLayoutManager groupedGridBagSummaryLayoutManager;
		private Infragistics.Win.Layout.LayoutManagerBase[] cachedSummaryLayoutManagers;
		private Size[] cachedSummaryLayoutManagerSizes;
		private Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection layoutItemDimensions;
		private Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection layoutItemDimensionsCellArea;
		private Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection layoutItemDimensionsHeaderArea;
		private HeadersCollection layoutOrderedVisibleColumnHeaders;
		private HeadersCollection layoutOrderedVisibleColumnHeadersVertical;
		private HeadersCollection layoutOrderedVisibleGroupHeaders;
		private LayoutContainerCellArea layoutContainerCellArea;
		private LayoutContainerHeaderArea layoutContainerHeaderArea;
		private LayoutContainerCardCellArea layoutContainerCardCellArea;
		private LayoutContainerCardLabelArea layoutContainerCardLabelArea;
		private LayoutContainerCalcSize layoutContainerCalcSize;
		private Size preferredRowLayoutSize;
		private Size preferredHeaderLayoutSize;
		private Size minimumRowLayoutSize;
		private Size minimumHeaderLayoutSize;
		internal bool dontVerifyRowLayoutCache;
		private bool inVerifyRowLayoutCache;
		private int verifiedRowLayoutCacheVersion = -1;
		private int rowLayoutCacheVersion;
		private int rowLayoutItemCacheVersion;
		internal int rowLayoutAutoSizeAutoHeightCacheVersion;

		// Formulas, styling and accessibility.
		private string cachedCalcReferenceName;
		private string cachedNormalizedCalcReferenceName;
		private string lastKey;
		private int nextInternalFormulaColumnIndex;
		private int nextInternalFormulaSummaryIndex;
		internal Infragistics.Win.AppStyling.StylePropertyCache propertyCache = new Infragistics.Win.AppStyling.StylePropertyCache( 256 );
		private System.Windows.Forms.AccessibleObject colHeadersAccessibilityObject;

		// The number of summary display areas (top, top fixed, bottom, bottom fixed, in group-by
		// rows, group-by rows' footers, root rows' footers only) a summary layout is cached for.
		internal const int SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH = 7;

		private bool cardView;
		private bool colHeadersVisible = true;
		private bool groupHeadersVisible = true;
		private bool headerVisible;
		private bool expandable = true;
		private bool autoPreviewEnabled;
		private int autoPreviewMaxLines = 3;
		private int autoPreviewIndentation;
		private string addButtonToolTipText;
		private int groupHeaderLines = 1;

		#endregion Band state

		#region Header, Index, levels

		/// <summary>
		/// Returns the band's header.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public BandHeader Header
		{
			get
			{
				if ( null == this.header )
				{
					this.header = new BandHeader( this );
					this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.header;
			}
		}

		/// <summary>
		/// Returns the band's index in its layout's bands.
		/// </summary>
		[Browsable( false )]
		public int Index
		{
			get
			{
				return null != this.layout ? this.layout.Bands.IndexOf( this ) : -1;
			}
		}

		/// <summary>
		/// Returns how deep the band is in the band hierarchy: 0 for the root band.
		/// </summary>
		[Browsable( false )]
		public int HierarchicalLevel
		{
			get
			{
				int level = 0;

				for ( UltraGridBand band = this.ParentBand; null != band; band = band.ParentBand )
					level++;

				return level;
			}
		}

		internal bool IsRootBand
		{
			get
			{
				return null == this.ParentBand;
			}
		}

		/// <summary>
		/// The number of levels the band's groups hold their columns in.
		/// </summary>
		public int LevelCount
		{
			get
			{
				return this.levelCount;
			}
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "LevelCount" );

				if ( this.levelCount == value )
					return;

				this.levelCount = value;
				this.NotifyPropChange( PropertyIds.Level );
			}
		}

		/// <summary>
		/// Whether the band is hidden.
		/// </summary>
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( this.hidden == value )
					return;

				this.hidden = value;
				this.NotifyPropChange( PropertyIds.Hidden );
			}
		}

		/// <summary>
		/// Returns true when Hidden is set.
		/// </summary>
		protected bool ShouldSerializeHidden( )
		{
			return this.hidden;
		}

		/// <summary>
		/// Whether the band is effectively hidden: hidden itself or under a hidden parent band.
		/// </summary>
		[Browsable( false )]
		public bool HiddenResolved
		{
			get
			{
				if ( this.hidden )
					return true;

				UltraGridBand parentBand = this.ParentBand;

				return null != parentBand && parentBand.HiddenResolved;
			}
		}

		/// <summary>
		/// The text cells show for a null value.
		/// </summary>
		internal string NullText
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion Header, Index, levels

		#region Sorted columns

		/// <summary>
		/// The columns the band's rows are sorted and grouped by.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public SortedColumnsCollection SortedColumns
		{
			get
			{
				if ( null == this.sortedColumns )
				{
					this.sortedColumns = new SortedColumnsCollection( this );
					this.sortedColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.sortedColumns;
			}
		}

		internal SortedColumnsCollection InternalSortedColumns
		{
			get
			{
				return this.sortedColumns;
			}
		}

		internal bool HasSortedColumns
		{
			get
			{
				return null != this.sortedColumns && this.sortedColumns.Count > 0;
			}
		}

		internal bool HasGroupBySortColumns
		{
			get
			{
				return this.HasSortedColumns && this.sortedColumns.LastGroupByColIndex >= 0;
			}
		}

		internal void SetSortedColumn( UltraGridColumn column, SortIndicator sortIndicator, bool groupBy )
		{
			this.SortedColumns.SetSortedColumn( column, sortIndicator, groupBy, false, true );
		}

		internal void SetSortedColumn( UltraGridColumn column, SortIndicator sortIndicator, bool groupBy, bool clearOldFlags )
		{
			this.SortedColumns.SetSortedColumn( column, sortIndicator, groupBy, clearOldFlags, true );
		}

		#endregion Sorted columns

		#region Versions

		internal void BumpFixedHeadersVerifyVersion( )
		{
			this.fixedHeadersVerifyVersion++;
		}

		// A change that moves headers also drops the ordered header lists when asked.
		internal void BumpFixedHeadersVerifyVersion( bool dirtyOrderedHeaders )
		{
			this.fixedHeadersVerifyVersion++;

			if ( dirtyOrderedHeaders )
			{
				this.orderedColumnsDirty = true;
				this.orderedGroupsDirty = true;
			}
		}

		internal int MajorRowHeightVersion
		{
			get
			{
				return this.majorRowHeightVersion;
			}
		}

		internal void BumpMajorRowHeightVersion( )
		{
			this.majorRowHeightVersion++;
		}

		#endregion Versions

		#region Resolved settings

		// The band's override setting when it is set, else the layout's, else the default.
		private T ResolveOverrideSetting<T>( Func<UltraGridOverride, bool> isSet, Func<UltraGridOverride, T> value, T defaultValue )
		{
			if ( this.HasOverride && isSet( this.overrideObj ) )
				return value( this.overrideObj );

			if ( null != this.layout && this.layout.HasOverride && isSet( this.layout.Override ) )
				return value( this.layout.Override );

			return defaultValue;
		}

		internal AllowColMoving AllowColMovingResolved
		{
			get { return this.ResolveOverrideSetting( o => o.ShouldSerializeAllowColMoving( ), o => o.AllowColMoving, AllowColMoving.WithinBand ); }
		}

		internal AllowColSizing AllowColSizingResolved
		{
			get { return this.ResolveOverrideSetting( o => o.ShouldSerializeAllowColSizing( ), o => o.AllowColSizing, AllowColSizing.Synchronized ); }
		}

		internal AllowColSwapping AllowColSwappingResolved
		{
			get { return this.ResolveOverrideSetting( o => o.ShouldSerializeAllowColSwapping( ), o => o.AllowColSwapping, AllowColSwapping.NotAllowed ); }
		}

		internal AllowGroupMoving AllowGroupMovingResolved
		{
			get { return AllowGroupMoving.WithinBand; }
		}

		internal AllowGroupSwapping AllowGroupSwappingResolved
		{
			get { return AllowGroupSwapping.NotAllowed; }
		}

		internal DefaultableBoolean AllowDeleteResolved
		{
			get { return this.ResolveOverrideSetting( o => DefaultableBoolean.Default != o.AllowDelete, o => o.AllowDelete, DefaultableBoolean.True ); }
		}

		internal DefaultableBoolean AllowUpdateResolved
		{
			get { return this.ResolveOverrideSetting( o => DefaultableBoolean.Default != o.AllowUpdate, o => o.AllowUpdate, DefaultableBoolean.True ); }
		}

		internal DefaultableBoolean AllowGroupByResolved
		{
			get { return this.ResolveOverrideSetting( o => DefaultableBoolean.Default != o.AllowGroupBy, o => o.AllowGroupBy, DefaultableBoolean.True ); }
		}

		internal DefaultableBoolean RowSelectorsResolved
		{
			get { return this.ResolveOverrideSetting( o => DefaultableBoolean.Default != o.RowSelectors, o => o.RowSelectors, DefaultableBoolean.True ); }
		}

		internal HeaderClickAction HeaderClickActionResolved
		{
			get { return this.ResolveOverrideSetting( o => o.ShouldSerializeHeaderClickAction( ), o => o.HeaderClickAction, HeaderClickAction.Select ); }
		}

		internal RowSizing RowSizingResolved
		{
			get { return this.ResolveOverrideSetting( o => RowSizing.Default != o.RowSizing, o => o.RowSizing, RowSizing.Fixed ); }
		}

		internal bool IsRowSizingFixed
		{
			get
			{
				RowSizing rowSizing = this.RowSizingResolved;

				return RowSizing.Fixed == rowSizing || RowSizing.AutoFixed == rowSizing;
			}
		}

		internal RowSizingArea RowSizingAreaResolved
		{
			get { return this.ResolveOverrideSetting( o => o.ShouldSerializeRowSizingArea( ), o => o.RowSizingArea, RowSizingArea.RowSelectorsOnly ); }
		}

		internal int RowSizingAutoMaxLinesResolved
		{
			get { return 0; }
		}

		internal UIElementBorderStyle BorderStyleRowResolved
		{
			get { return this.ResolveOverrideSetting( o => UIElementBorderStyle.Default != o.BorderStyleRow, o => o.BorderStyleRow, UIElementBorderStyle.Solid ); }
		}

		internal UIElementBorderStyle BorderStyleCellResolved
		{
			get { return this.ResolveOverrideSetting( o => UIElementBorderStyle.Default != o.BorderStyleCell, o => o.BorderStyleCell, UIElementBorderStyle.Solid ); }
		}

		internal UIElementBorderStyle BorderStyleHeaderResolved
		{
			get { return UIElementBorderStyle.RaisedSoft; }
		}

		internal UIElementBorderStyle BorderStyleRowSelectorResolved
		{
			get { return UIElementBorderStyle.RaisedSoft; }
		}

		internal UIElementBorderStyle BorderStyleCardAreaResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal UIElementBorderStyle BorderStyleSummaryValueResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal UIElementBorderStyle BorderStyleSummaryFooterCaptionResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal int CellSpacingResolved
		{
			get { return 0; }
		}

		internal int CellPaddingResolved
		{
			get { return this.ResolveOverrideSetting( o => o.CellPadding >= 0, o => o.CellPadding, 0 ); }
		}

		internal int CardSpacingResolved
		{
			get { return 8; }
		}

		internal int CardAreaMarginsResolved
		{
			get { return 4; }
		}

		internal int GroupByRowPaddingResolved
		{
			get { return 2; }
		}

		internal string GroupByRowDescriptionMaskResolved
		{
			get { return this.ResolveOverrideSetting( o => o.ShouldSerializeGroupByRowDescriptionMask( ), o => o.GroupByRowDescriptionMask, "[caption] : [value] ([count])" ); }
		}

		internal DefaultableBoolean CellMultiLineResolved
		{
			get { return DefaultableBoolean.False; }
		}

		internal ShowExpansionIndicator ExpansionIndicatorResolved
		{
			get { return ShowExpansionIndicator.CheckOnDisplay; }
		}

		internal RowSelectorHeaderStyle RowSelectorHeaderStyleResolved
		{
			get { return RowSelectorHeaderStyle.SeparateElement; }
		}

		internal ColumnAutoSizeMode ColumnAutoSizeModeResolved
		{
			get { return ColumnAutoSizeMode.VisibleRows; }
		}

		internal bool AddNewBoxButtonEnabledResolved
		{
			get { return !this.HiddenResolved && DefaultableBoolean.False != this.ResolveOverrideSetting( o => o.ShouldSerializeAllowAddNew( ), o => o.AllowAddNew == AllowAddNew.No ? DefaultableBoolean.False : DefaultableBoolean.True, DefaultableBoolean.False ); }
		}

		// Column headers share the band header's area unless the band shows its headers in a
		// separate area above the rows, as it does in a row layout or when they are hidden.
		internal bool ColHeadersVisibleInSeparateAreaResolved
		{
			get { return this.ColHeadersVisible && !this.CardView; }
		}

		internal bool GroupHeadersVisibleInSeparateAreaResolved
		{
			get { return this.GroupHeadersVisible && !this.CardView && this.GroupsDisplayed; }
		}

		internal TipStyle TipStyleCellUnResolved
		{
			get { return TipStyle.Default; }
		}

		internal TipStyle TipStyleHeaderResolved
		{
			get { return TipStyle.Show; }
		}

		internal TipStyle TipStyleRowConnectorResolved
		{
			get { return TipStyle.Show; }
		}

		internal TipStyle TipStyleScrollResolved( bool vertical )
		{
			return TipStyle.Show;
		}

		internal int RowHeightResolved
		{
			get
			{
				return this.GetMinRowHeight( ) + 2 * ( this.CellPaddingResolved + 2 );
			}
		}

		internal int RowSpacingBeforeDefault
		{
			get { return 0; }
		}

		internal int RowSpacingAfterDefault
		{
			get { return 0; }
		}

		#endregion Resolved settings

		#region Appearance

		// Resolves the appearance of the band's rows, cells, headers, cards and card area from
		// the band's and layout's overrides, then from the layout.
		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			Type type = context.ObjectType;
			UltraGridOverride.OverrideAppearanceIndex index;

			if ( null != type && typeof( CardAreaUIElement ).IsAssignableFrom( type ) )
				index = UltraGridOverride.OverrideAppearanceIndex.CardArea;
			else if ( null != type && ( typeof( HeaderBase ).IsAssignableFrom( type ) || typeof( HeaderUIElementBase ).IsAssignableFrom( type ) ) )
				index = UltraGridOverride.OverrideAppearanceIndex.Header;
			else if ( context.IsCard )
				index = context.IsActiveRow ? UltraGridOverride.OverrideAppearanceIndex.ActiveCardCaption
					: context.IsSelected ? UltraGridOverride.OverrideAppearanceIndex.SelectedCardCaption
					: UltraGridOverride.OverrideAppearanceIndex.CardCaption;
			else if ( null != type && typeof( UltraGridCell ).IsAssignableFrom( type ) )
				index = context.IsActiveCell ? UltraGridOverride.OverrideAppearanceIndex.ActiveCell
					: context.IsSelected ? UltraGridOverride.OverrideAppearanceIndex.SelectedCell
					: context.IsInEdit ? UltraGridOverride.OverrideAppearanceIndex.EditCell
					: UltraGridOverride.OverrideAppearanceIndex.Cell;
			else
				index = context.IsActiveRow ? UltraGridOverride.OverrideAppearanceIndex.ActiveRow
					: context.IsSelected ? UltraGridOverride.OverrideAppearanceIndex.SelectedRow
					: context.IsAlternate ? UltraGridOverride.OverrideAppearanceIndex.RowAlternate
					: UltraGridOverride.OverrideAppearanceIndex.Row;

			this.MergeBLOverrideAppearances( ref appData, ref context, index, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( null != this.layout )
				this.layout.ResolveAppearance( ref appData, ref context );
		}

		internal void ResolveRowSelectorHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool hotTracking, bool pressed )
		{
			this.MergeBLOverrideAppearances( ref appData, ref requestedProps, UltraGridOverride.OverrideAppearanceIndex.RowSelectorHeaderAppearance );
			this.MergeBLOverrideAppearances( ref appData, ref requestedProps, UltraGridOverride.OverrideAppearanceIndex.Header );
		}

		#endregion Appearance

		#region Binding list hook

		private IBindingList hookedBindingList;
		private int cachedMinRowHeight;
		private int colHeaderLines = 1;

		// Whether the band's rows follow the list's ListChanged notifications.
		internal bool HookIntoList
		{
			get
			{
				return this.hookIntoList;
			}
		}

		// Hooks the ListChanged notifications of the list the band is bound to, moving the hook
		// when the band is bound to another list.
		internal void EnsureProperlyHookedIntoBindingListListChanged( )
		{
			IBindingList list = this.hookIntoList ? this.BindingList : null;

			if ( list == this.hookedBindingList )
				return;

			this.UnHookFromBindingList( );

			if ( null != list )
			{
				list.ListChanged += new ListChangedEventHandler( this.OnListChanged );
				this.hookedBindingList = list;
			}
		}

		internal void UnHookFromBindingList( )
		{
			if ( null != this.hookedBindingList )
			{
				this.hookedBindingList.ListChanged -= new ListChangedEventHandler( this.OnListChanged );
				this.hookedBindingList = null;
			}
		}

		// Whether the rows collection that holds the data source's current row was created.
		internal bool IsCurrentRowRowsCollectionCreated( )
		{
			return null != this.layout && null != this.GetCurrentParentRows( false, true );
		}

		internal void InternalSetLastAddedRow( UltraGridRow row )
		{
			this.lastAddedRow = row;
		}

		// Whether the last add-row was made through the grid's add-new, which gives it the add-row look.
		internal bool lastAddedRowAddedThroughGrid;

		internal int SynchronizedRowHeightVersion
		{
			get { return this.synchronizedRowHeightVersion; }
		}

		internal bool IsRowHeightDirty
		{
			get { return this.isRowHeightDirty; }
		}

		// The indent of the group-by rows of a rows collection: one step per group-by row above them.
		internal int CalcGroupByRowIndent( RowsCollection rows )
		{
			int levels = 0;
			for ( UltraGridRow row = rows.ParentRow; row is UltraGridGroupByRow; row = row.ParentRow )
				levels++;

			return levels * this.IndentationGroupByRowResolved;
		}

		internal int GetMinRowHeightHelper( bool useCache )
		{
			if ( !useCache )
				return this.CalcMinRowHeight( );

			if ( !this.isMinRowHeightCached )
			{
				this.cachedMinRowHeight = this.CalcMinRowHeight( );
				this.isMinRowHeightCached = true;
			}

			return this.cachedMinRowHeight;
		}

		#endregion Binding list hook

		#region Column navigation

		internal static NavigateType MapToNavigateType( VisibleRelation relation )
		{
			switch ( relation )
			{
				case VisibleRelation.First:
					return NavigateType.First;
				case VisibleRelation.Last:
					return NavigateType.Last;
				case VisibleRelation.Previous:
					return NavigateType.Prev;
				default:
					return NavigateType.Next;
			}
		}

		internal UltraGridColumn GetRelatedVisibleCol( UltraGridColumn column, NavigateType navType, bool includeNonActivateable )
		{
			return this.GetRelatedVisibleCol( column, navType, includeNonActivateable, false );
		}

		// The visible column related to the column: within the column's scroll region through the
		// band header, or across all the band's headers in order when acrossColScrollRegions is
		// set or there is no column to start from.
		internal UltraGridColumn GetRelatedVisibleCol( UltraGridColumn column, NavigateType navType, bool includeNonActivateable, bool acrossColScrollRegions )
		{
			if ( null != column && !acrossColScrollRegions )
				return this.Header.GetRelatedVisibleCol( column, navType, includeNonActivateable );

			List<UltraGridColumn> columns = this.GetVisibleColumnsInOrder( null, includeNonActivateable );
			int index = null != column ? columns.IndexOf( column ) : -1;

			switch ( navType )
			{
				case NavigateType.First:
				case NavigateType.Topmost:
					return columns.Count > 0 ? columns[ 0 ] : null;
				case NavigateType.Last:
				case NavigateType.Bottommost:
					return columns.Count > 0 ? columns[ columns.Count - 1 ] : null;
				case NavigateType.Next:
				case NavigateType.Below:
					return index >= 0 && index + 1 < columns.Count ? columns[ index + 1 ] : null;
				default:
					return index > 0 ? columns[ index - 1 ] : null;
			}
		}

		// The band's visible columns in header order, of one column scroll region when one is
		// given (headers not exclusive to a region show in all).
		private List<UltraGridColumn> GetVisibleColumnsInOrder( ColScrollRegion colScrollRegion, bool includeNonActivateable )
		{
			List<UltraGridColumn> columns = new List<UltraGridColumn>( );
			HeadersCollection headers = this.OrderedHeaders;

			if ( null == headers )
				return columns;

			foreach ( HeaderBase header in headers )
			{
				if ( header.Hidden )
					continue;

				if ( null != colScrollRegion && null != header.ExclusiveColScrollRegion && header.ExclusiveColScrollRegion != colScrollRegion )
					continue;

				for ( UltraGridColumn col = header.GetFirstVisibleCol( includeNonActivateable ); null != col;
					col = header.GetNextVisibleCol( col, includeNonActivateable ) )
				{
					if ( columns.Contains( col ) )
						break;

					columns.Add( col );
				}
			}

			return columns;
		}

		internal UltraGridColumn GetFirstVisibleCol( ColScrollRegion colScrollRegion, bool includeNonActivateable )
		{
			List<UltraGridColumn> columns = this.GetVisibleColumnsInOrder( colScrollRegion, includeNonActivateable );

			return columns.Count > 0 ? columns[ 0 ] : null;
		}

		internal UltraGridColumn GetLastVisibleCol( ColScrollRegion colScrollRegion, bool includeNonActivateable )
		{
			List<UltraGridColumn> columns = this.GetVisibleColumnsInOrder( colScrollRegion, includeNonActivateable );

			return columns.Count > 0 ? columns[ columns.Count - 1 ] : null;
		}

		// The column whose header is at the position among the ordered column headers.
		internal UltraGridColumn GetColumnAtOverallPosition( int position )
		{
			HeadersCollection headers = this.OrderedColumnHeaders;

			if ( null == headers || position < 0 || position >= headers.Count )
				return null;

			ColumnHeader header = headers[ position ] as ColumnHeader;

			return null != header ? header.Column : null;
		}

		// The column whose value the vertical scroll tip shows: the first visible column.
		internal UltraGridColumn ScrollTipCol
		{
			get
			{
				return this.GetFirstVisibleCol( null, true );
			}
		}

		// The last header that shows a label in the row's card.
		internal HeaderBase GetLastDisplayableCardLabel( UltraGridRow row )
		{
			UltraGridColumn column = this.GetLastVisibleCol( null, true );

			return null != column ? column.Header : null;
		}

		#endregion Column navigation

		#region Column synchronization

		// The number of positions the visible column headers of the scroll region (all regions
		// when null) take, which columns of synchronized bands line up on.
		internal int GetTotalColSyncPositions( ColScrollRegion colScrollRegion )
		{
			return this.GetVisibleColumnsInOrder( colScrollRegion, true ).Count;
		}

		internal int GetSyncPosition( UltraGridColumn column )
		{
			return this.GetVisibleColumnsInOrder( column.Header.ExclusiveColScrollRegion, true ).IndexOf( column );
		}

		internal UltraGridColumn GetColAtSyncPosition( int syncPosition, int level, ColScrollRegion colScrollRegion )
		{
			List<UltraGridColumn> columns = this.GetVisibleColumnsInOrder( colScrollRegion, true );

			if ( syncPosition < 0 || syncPosition >= columns.Count )
				return null;

			UltraGridColumn column = columns[ syncPosition ];

			return column.LevelResolved == level ? column : null;
		}

		internal int OriginAdjustmentDuringColSynch
		{
			get
			{
				return this.synchronizationAdjustment;
			}
		}

		internal void AdjustWidthDuringColSynch( int adjustment )
		{
			this.synchronizationAdjustment += adjustment;
		}

		#endregion Column synchronization

		#region Visible positions

		internal int GetVisiblePosition( UltraGridColumn column )
		{
			HeadersCollection headers = this.OrderedColumnHeaders;

			return null != headers ? headers.IndexOf( column.Header ) : -1;
		}

		internal void SetVisiblePosition( UltraGridColumn column, int newVisiblePosition, ref bool positionChanged )
		{
			this.SetVisiblePosition( this.OrderedColumnHeaders, column.Header, newVisiblePosition, ref positionChanged );

			if ( positionChanged )
				this.orderedColumnsDirty = true;
		}

		internal void SetVisiblePosition( UltraGridGroup group, int newVisiblePosition, ref bool positionChanged )
		{
			this.SetVisiblePosition( this.OrderedGroupHeaders, group.Header, newVisiblePosition, ref positionChanged );

			if ( positionChanged )
				this.orderedGroupsDirty = true;
		}

		// Moves the header to the position among the ordered headers and numbers them again.
		private void SetVisiblePosition( HeadersCollection orderedHeaders, HeaderBase header, int newVisiblePosition, ref bool positionChanged )
		{
			List<HeaderBase> headers = new List<HeaderBase>( );

			foreach ( HeaderBase h in orderedHeaders )
				headers.Add( h );

			int oldVisiblePosition = headers.IndexOf( header );
			newVisiblePosition = Math.Max( 0, Math.Min( newVisiblePosition, headers.Count - 1 ) );

			if ( oldVisiblePosition < 0 || oldVisiblePosition == newVisiblePosition )
			{
				positionChanged = false;
				return;
			}

			headers.RemoveAt( oldVisiblePosition );
			headers.Insert( newVisiblePosition, header );

			for ( int i = 0; i < headers.Count; i++ )
				headers[ i ].InternalSetVisiblePosValue( i );

			positionChanged = true;
			this.BumpFixedHeadersVerifyVersion( );
			this.DirtyRowLayoutCachedInfo( );
		}

		// Applies a dragged column order: the headers (clones stand for the moved columns) give the
		// new visible positions and the moved clones their fixed state.
		internal void SetOrderedCols( List<HeaderBase> orderedHeaders, HeaderBase[] movedHeaders )
		{
			for ( int i = 0; i < orderedHeaders.Count; i++ )
			{
				ColumnHeader header = orderedHeaders[ i ] as ColumnHeader;

				if ( null == header || null == header.Column )
					continue;

				UltraGridColumn column = null != header.Column.ClonedFromColumn ? header.Column.ClonedFromColumn : header.Column;

				column.Header.InternalSetVisiblePosValue( i );

				if ( null != movedHeaders && Array.IndexOf( movedHeaders, header ) >= 0 )
					column.Header.InternalSetFixed( header.Fixed );
			}

			this.orderedColumnsDirty = true;
			this.BumpFixedHeadersVerifyVersion( );
			this.DirtyRowLayoutCachedInfo( );
		}

		internal void SetOrderedGroups( List<HeaderBase> orderedHeaders, HeaderBase[] movedHeaders )
		{
			for ( int i = 0; i < orderedHeaders.Count; i++ )
			{
				GroupHeader header = orderedHeaders[ i ] as GroupHeader;

				if ( null == header || null == header.Group )
					continue;

				UltraGridGroup group = null != header.Group.GetClonedFromGroup( ) ? header.Group.GetClonedFromGroup( ) : header.Group;

				group.Header.InternalSetVisiblePosValue( i );

				if ( null != movedHeaders && Array.IndexOf( movedHeaders, header ) >= 0 )
					group.Header.InternalSetFixed( header.Fixed );
			}

			this.orderedGroupsDirty = true;
			this.BumpFixedHeadersVerifyVersion( );
			this.DirtyRowLayoutCachedInfo( );
		}

		internal void UnfixAllHeaders( )
		{
			foreach ( UltraGridColumn column in this.Columns )
			{
				if ( column.IsHeaderAllocated )
					column.Header.InternalSetFixed( false );
			}

			foreach ( UltraGridGroup group in this.Groups )
				group.Header.InternalSetFixed( false );

			this.BumpFixedHeadersVerifyVersion( true );
		}

		#endregion Visible positions

		#region Serialized column ids

		internal SerializedColumnID GetSerializedColumnId( UltraGridColumn column )
		{
			return new SerializedColumnID( column.Index, column.IsBound, column.SortIndicator, column.IsGroupByColumn, column.Key );
		}

		// The band's column a serialized id stands for: by key, else by index and bound state.
		internal UltraGridColumn GetMatchingColumn( SerializedColumnID id )
		{
			if ( null != id.Key && id.Key.Length > 0 && this.Columns.Exists( id.Key ) )
				return this.Columns[ id.Key ];

			if ( id.RelativeIndex >= 0 && id.RelativeIndex < this.Columns.Count && this.Columns[ id.RelativeIndex ].IsBound == id.Bound )
				return this.Columns[ id.RelativeIndex ];

			return null;
		}

		#endregion Serialized column ids

		#region Fitting columns

		// Sizes the visible columns whose width is not locked so the band's rows fill the extent
		// from the band's origin, keeping their proportions.
		internal void FitColumnsToWidth( int bandExtent )
		{
			List<UltraGridColumn> columns = this.GetVisibleColumnsInOrder( null, true );
			int available = bandExtent - this.origin - this.PreRowAreaExtent;
			int total = 0;

			for ( int i = columns.Count - 1; i >= 0; i-- )
			{
				if ( columns[ i ].LockedWidth )
				{
					available -= columns[ i ].GetActualWidth( );
					columns.RemoveAt( i );
				}
				else
					total += columns[ i ].GetActualWidth( );
			}

			if ( total <= 0 || available <= 0 || total == available )
				return;

			int remaining = available;

			for ( int i = 0; i < columns.Count; i++ )
			{
				int width = i == columns.Count - 1 ? remaining : (int)( (long)columns[ i ].GetActualWidth( ) * available / total );

				columns[ i ].SetWidth( width, false, false, false, false, false, true, true );
				remaining -= columns[ i ].GetActualWidth( );
			}
		}

		// The summaries of a group-by row or group-by rows' footer start past the pre-row area.
		internal int CalcGroupBySummariesIndent( UltraGridGroupByRow row )
		{
			return Math.Max( 0, this.PreRowAreaExtent );
		}

		internal int CalcGroupBySummariesIndent( RowsCollection rows )
		{
			return Math.Max( 0, this.PreRowAreaExtent );
		}

		#endregion Fitting columns

		#region Serialization

		/// <summary>
		/// Reads a band written by <see cref="System.Runtime.Serialization.ISerializable.GetObjectData"/>; the layout
		/// joins it to its parent band by the parent index.
		/// </summary>
		protected UltraGridBand( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			foreach ( System.Runtime.Serialization.SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "ParentIndex":
						this.parentIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.parentIndex );
						break;
					case "Columns":
						UltraGridColumn[] columns = (UltraGridColumn[])Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraGridColumn[] ), null );

						if ( null != columns )
						{
							foreach ( UltraGridColumn column in columns )
								this.Columns.InternalAdd( column );
						}
						break;
					case "SortedColumns":
						this.sortedColumns = (SortedColumnsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( SortedColumnsCollection ), null );

						if ( null != this.sortedColumns )
							this.sortedColumns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "Hidden":
						this.hidden = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "CardView":
						this.cardView = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.cardView );
						break;
					case "ColHeadersVisible":
						this.colHeadersVisible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.colHeadersVisible );
						break;
					case "GroupHeadersVisible":
						this.groupHeadersVisible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.groupHeadersVisible );
						break;
					case "HeaderVisible":
						this.headerVisible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.headerVisible );
						break;
					case "Expandable":
						this.expandable = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.expandable );
						break;
					case "AutoPreviewEnabled":
						this.autoPreviewEnabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.autoPreviewEnabled );
						break;
					case "LevelCount":
						this.levelCount = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.levelCount );
						break;
					case "RowLayoutStyle":
						this.rowLayoutStyle = (RowLayoutStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( RowLayoutStyle ), this.rowLayoutStyle );
						break;
					case "SummaryFooterCaption":
						this.summaryFooterCaption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.summaryFooterCaption );
						break;
					case "AddButtonToolTipText":
						this.addButtonToolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.addButtonToolTipText );
						break;
					case "Tag":
						this.tagValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
				}
			}
		}

		/// <summary>
		/// Writes the band's key, parent index, columns, sorting and the display settings
		/// that are set.
		/// </summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ParentIndex", this.ParentIndex );

			if ( null != this.columns && this.columns.Count > 0 )
			{
				UltraGridColumn[] columns = new UltraGridColumn[ this.columns.Count ];

				for ( int i = 0; i < columns.Length; i++ )
					columns[ i ] = this.columns[ i ];

				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Columns", columns );
			}

			if ( this.ShouldSerializeSortedColumns( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SortedColumns", this.sortedColumns );

			if ( this.ShouldSerializeHidden( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Hidden", this.hidden );

			if ( this.ShouldSerializeCardView( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CardView", this.cardView );

			if ( this.ShouldSerializeColHeadersVisible( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColHeadersVisible", this.colHeadersVisible );

			if ( this.ShouldSerializeGroupHeadersVisible( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupHeadersVisible", this.groupHeadersVisible );

			if ( this.ShouldSerializeHeaderVisible( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HeaderVisible", this.headerVisible );

			if ( this.ShouldSerializeExpandable( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Expandable", this.expandable );

			if ( this.ShouldSerializeAutoPreviewEnabled( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoPreviewEnabled", this.autoPreviewEnabled );

			if ( 1 != this.levelCount )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LevelCount", this.levelCount );

			if ( this.ShouldSerializeRowLayoutStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RowLayoutStyle", this.rowLayoutStyle );

			if ( this.ShouldSerializeSummaryFooterCaption( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SummaryFooterCaption", this.summaryFooterCaption );

			if ( this.ShouldSerializeAddButtonToolTipText( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AddButtonToolTipText", this.addButtonToolTipText );

			if ( this.ShouldSerializeTag( ) )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "Tag", this.tagValue );
		}

		#endregion Serialization

		#region InitializeFrom

		// Takes the settings of another band, as a loaded or designed layout hands them to the
		// band bound to the data: display settings, header, override, the columns matched by key,
		// and the sorting.
		internal void InitializeFrom( UltraGridBand source, PropertyCategories categories )
		{
			this.hidden = source.hidden;
			this.cardView = source.cardView;
			this.colHeadersVisible = source.colHeadersVisible;
			this.groupHeadersVisible = source.groupHeadersVisible;
			this.headerVisible = source.headerVisible;
			this.expandable = source.expandable;
			this.autoPreviewEnabled = source.autoPreviewEnabled;
			this.autoPreviewMaxLines = source.autoPreviewMaxLines;
			this.autoPreviewIndentation = source.autoPreviewIndentation;
			this.addButtonToolTipText = source.addButtonToolTipText;
			this.groupHeaderLines = source.groupHeaderLines;
			this.levelCount = source.levelCount;
			this.rowLayoutStyle = source.rowLayoutStyle;
			this.rowLayoutLabelPosition = source.rowLayoutLabelPosition;
			this.rowLayoutLabelStyle = source.rowLayoutLabelStyle;
			this.summaryFooterCaption = source.summaryFooterCaption;
			this.specialRowPromptField = source.specialRowPromptField;
			this.indentation = source.indentation;
			this.indentationGroupByRow = source.indentationGroupByRow;
			this.indentationGroupByRowExpansionIndicator = source.indentationGroupByRowExpansionIndicator;
			this.minRows = source.minRows;
			this.maxRows = source.maxRows;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;

			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.Tag;

			if ( null != source.header )
				this.Header.InitializeFrom( source.header, categories );

			if ( source.HasOverride )
				this.Override.InitializeFrom( source.overrideObj, categories );
			else if ( this.HasOverride )
				this.overrideObj.Reset( );

			if ( null != source.columns )
				this.Columns.InitializeFrom( source.columns, categories );

			if ( null != source.sortedColumns )
				this.SortedColumns.InitializeFrom( source.sortedColumns, categories );

			this.orderedColumnsDirty = true;
			this.orderedGroupsDirty = true;
			this.BumpFixedHeadersVerifyVersion( );
			this.DirtyRowLayoutCachedInfo( );
		}

		#endregion InitializeFrom

		#region Fonts and summary footer borders

		// The base font changed: the heights measured with the fonts are measured again.
		internal void OnBaseFontChanged( )
		{
			this.ClearCachedHeightValues( );
			this.ClearCachedHeaderFontHeights( );
			this.isMinRowHeightCached = false;
			this.BumpMajorRowHeightVersion( );
		}

		// The border of the summary footers in the display area.
		internal UIElementBorderStyle GetBorderStyleSummaryFooterResolved( SummaryDisplayAreaContext context )
		{
			return UIElementBorderStyle.Solid;
		}

		#endregion Fonts and summary footer borders

		#region Band settings

		/// <summary>
		/// Whether the band shows its rows as cards.
		/// </summary>
		public bool CardView
		{
			get
			{
				return this.cardView;
			}
			set
			{
				if ( this.cardView == value )
					return;

				this.cardView = value;
				this.NotifyPropChange( PropertyIds.CardView );
			}
		}

		/// <summary>
		/// Returns true when the CardView property is set.
		/// </summary>
		protected bool ShouldSerializeCardView( )
		{
			return false != this.cardView;
		}

		/// <summary>
		/// Resets the CardView property to its default.
		/// </summary>
		public void ResetCardView( )
		{
			this.CardView = false;
		}

		/// <summary>
		/// Whether the band shows its column headers.
		/// </summary>
		public bool ColHeadersVisible
		{
			get
			{
				return this.colHeadersVisible;
			}
			set
			{
				if ( this.colHeadersVisible == value )
					return;

				this.colHeadersVisible = value;
				this.NotifyPropChange( PropertyIds.ColHeadersVisible );
			}
		}

		/// <summary>
		/// Returns true when the ColHeadersVisible property is set.
		/// </summary>
		protected bool ShouldSerializeColHeadersVisible( )
		{
			return true != this.colHeadersVisible;
		}

		/// <summary>
		/// Resets the ColHeadersVisible property to its default.
		/// </summary>
		public void ResetColHeadersVisible( )
		{
			this.ColHeadersVisible = true;
		}

		/// <summary>
		/// Whether the band shows its group headers.
		/// </summary>
		public bool GroupHeadersVisible
		{
			get
			{
				return this.groupHeadersVisible;
			}
			set
			{
				if ( this.groupHeadersVisible == value )
					return;

				this.groupHeadersVisible = value;
				this.NotifyPropChange( PropertyIds.GroupHeadersVisible );
			}
		}

		/// <summary>
		/// Returns true when the GroupHeadersVisible property is set.
		/// </summary>
		protected bool ShouldSerializeGroupHeadersVisible( )
		{
			return true != this.groupHeadersVisible;
		}

		/// <summary>
		/// Resets the GroupHeadersVisible property to its default.
		/// </summary>
		public void ResetGroupHeadersVisible( )
		{
			this.GroupHeadersVisible = true;
		}

		/// <summary>
		/// Whether the band shows its band header.
		/// </summary>
		public bool HeaderVisible
		{
			get
			{
				return this.headerVisible;
			}
			set
			{
				if ( this.headerVisible == value )
					return;

				this.headerVisible = value;
				this.NotifyPropChange( PropertyIds.HeaderVisible );
			}
		}

		/// <summary>
		/// Returns true when the HeaderVisible property is set.
		/// </summary>
		protected bool ShouldSerializeHeaderVisible( )
		{
			return false != this.headerVisible;
		}

		/// <summary>
		/// Resets the HeaderVisible property to its default.
		/// </summary>
		public void ResetHeaderVisible( )
		{
			this.HeaderVisible = false;
		}

		/// <summary>
		/// Whether the rows of the band can be expanded to show their child rows.
		/// </summary>
		public bool Expandable
		{
			get
			{
				return this.expandable;
			}
			set
			{
				if ( this.expandable == value )
					return;

				this.expandable = value;
				this.NotifyPropChange( PropertyIds.Expandable );
			}
		}

		/// <summary>
		/// Returns true when the Expandable property is set.
		/// </summary>
		protected bool ShouldSerializeExpandable( )
		{
			return true != this.expandable;
		}

		/// <summary>
		/// Resets the Expandable property to its default.
		/// </summary>
		public void ResetExpandable( )
		{
			this.Expandable = true;
		}

		/// <summary>
		/// Whether the rows show a preview area below their cells.
		/// </summary>
		public bool AutoPreviewEnabled
		{
			get
			{
				return this.autoPreviewEnabled;
			}
			set
			{
				if ( this.autoPreviewEnabled == value )
					return;

				this.autoPreviewEnabled = value;
				this.NotifyPropChange( PropertyIds.AutoPreviewEnabled );
			}
		}

		/// <summary>
		/// Returns true when the AutoPreviewEnabled property is set.
		/// </summary>
		protected bool ShouldSerializeAutoPreviewEnabled( )
		{
			return false != this.autoPreviewEnabled;
		}

		/// <summary>
		/// Resets the AutoPreviewEnabled property to its default.
		/// </summary>
		public void ResetAutoPreviewEnabled( )
		{
			this.AutoPreviewEnabled = false;
		}

		/// <summary>
		/// The most lines a row's preview area shows.
		/// </summary>
		public int AutoPreviewMaxLines
		{
			get
			{
				return this.autoPreviewMaxLines;
			}
			set
			{
				if ( this.autoPreviewMaxLines == value )
					return;

				this.autoPreviewMaxLines = value;
				this.NotifyPropChange( PropertyIds.AutoPreviewMaxLines );
			}
		}

		/// <summary>
		/// Returns true when the AutoPreviewMaxLines property is set.
		/// </summary>
		protected bool ShouldSerializeAutoPreviewMaxLines( )
		{
			return 3 != this.autoPreviewMaxLines;
		}

		/// <summary>
		/// Resets the AutoPreviewMaxLines property to its default.
		/// </summary>
		public void ResetAutoPreviewMaxLines( )
		{
			this.AutoPreviewMaxLines = 3;
		}

		/// <summary>
		/// The indentation of the text in a row's preview area.
		/// </summary>
		public int AutoPreviewIndentation
		{
			get
			{
				return this.autoPreviewIndentation;
			}
			set
			{
				if ( this.autoPreviewIndentation == value )
					return;

				this.autoPreviewIndentation = value;
				this.NotifyPropChange( PropertyIds.AutoPreviewIndentation );
			}
		}

		/// <summary>
		/// Returns true when the AutoPreviewIndentation property is set.
		/// </summary>
		protected bool ShouldSerializeAutoPreviewIndentation( )
		{
			return 0 != this.autoPreviewIndentation;
		}

		/// <summary>
		/// Resets the AutoPreviewIndentation property to its default.
		/// </summary>
		public void ResetAutoPreviewIndentation( )
		{
			this.AutoPreviewIndentation = 0;
		}

		/// <summary>
		/// The tool tip of the band's button in the add-new box.
		/// </summary>
		public string AddButtonToolTipText
		{
			get
			{
				return this.addButtonToolTipText;
			}
			set
			{
				if ( this.addButtonToolTipText == value )
					return;

				this.addButtonToolTipText = value;
				this.NotifyPropChange( PropertyIds.AddButtonToolTipText );
			}
		}

		/// <summary>
		/// Returns true when the AddButtonToolTipText property is set.
		/// </summary>
		protected bool ShouldSerializeAddButtonToolTipText( )
		{
			return null != this.addButtonToolTipText && this.addButtonToolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the AddButtonToolTipText property to its default.
		/// </summary>
		public void ResetAddButtonToolTipText( )
		{
			this.AddButtonToolTipText = null;
		}

		/// <summary>
		/// The number of text lines the group headers show.
		/// </summary>
		public int GroupHeaderLines
		{
			get
			{
				return this.groupHeaderLines;
			}
			set
			{
				if ( this.groupHeaderLines == value )
					return;

				this.groupHeaderLines = value;
				this.NotifyPropChange( PropertyIds.GroupHeaderLines );
			}
		}

		/// <summary>
		/// Returns true when the GroupHeaderLines property is set.
		/// </summary>
		protected bool ShouldSerializeGroupHeaderLines( )
		{
			return 1 != this.groupHeaderLines;
		}

		/// <summary>
		/// Resets the GroupHeaderLines property to its default.
		/// </summary>
		public void ResetGroupHeaderLines( )
		{
			this.GroupHeaderLines = 1;
		}

		#endregion Band settings
	}
}
