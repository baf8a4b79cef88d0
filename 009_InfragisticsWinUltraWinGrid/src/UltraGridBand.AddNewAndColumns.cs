using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid.Design;
using System.Globalization;


namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup
	{
		internal UltraGridRow InternalAddNew()
		{
			UltraGrid grid = this.layout.Grid as UltraGrid;

			if ( null == grid )
				return null;

			// If the active row is an unmodified template add row of this band, simply
			// put a cell of it in edit mode.
			//
			UltraGridRow activeRow = grid.ActiveRow;
			// Repeating add new on an untouched template add row of this band reuses that row
			// instead of adding another, and just puts a cell into edit mode.
			if ( null != activeRow && activeRow.IsUnModifiedAddRowFromTemplate && this == activeRow.Band )
			{
				UltraGridCell activeCell = grid.ActiveCell;

				// An active cell from another row does not count; the first editable cell of the
				// add row is used instead.
				if ( null != activeCell && activeCell.Row != activeRow )
					activeCell = null;

				if ( null == activeCell || !activeCell.IsInEditMode )
				{
					if ( null != activeCell && activeCell.CanEnterEditMode && activeCell.CanBeModified )
						activeCell.EnterEditMode( false );
					else
						activeRow.EnterFirstCellInEditMode();
				}

				return activeRow;
			}

			try
			{
				UltraGridLayout gridLayout = this.Layout;

				// Pending edits must be committed first; if leaving edit mode is refused, the add
				// is abandoned as an error.
				if ( null != gridLayout && !gridLayout.ExitEditModeHelper( true, true ) )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_4" ) );

				UltraGridRow newRow = this.AddNew( false );

				// Only enters edit mode when the new row became active and no cell already is.
				if ( null != newRow && null == grid.ActiveCell && this.Layout.ActiveRow == newRow )
					newRow.EnterFirstCellInEditMode();

				return newRow;
			}
			catch ( Exception exception )
			{
				// Failures are routed to the grid's data error handling instead of being thrown,
				// and null is returned.
				DataErrorInfo dataError = new DataErrorInfo( exception, null, null, null, DataErrorSource.RowAdd, 
					SR.GetString( "DataErrorRowAddMessage", exception.Message ) );

				grid.InternalHandleDataError( dataError );
			}

			// Reached only when the add failed, so no row is returned.
			return null;
		}

		/// <summary>
		/// Adds a new row to the band and returns it.
		/// </summary>
		public UltraGridRow AddNew()
		{
			return this.AddNew( true );
		}

		internal UltraGridRow AddNew( bool calledFromAddNew )
		{
			UltraGridRow activeRow = this.Layout.ActiveRow;
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if ( null != activeRow )
			{
				// In OnUpdate mode the active row's pending changes are left as they are;
				// otherwise they are committed first. A failed commit stops the add only when
				// called internally, not from the public AddNew.
				if ( null == grid || UpdateMode.OnUpdate != grid.UpdateMode )
				{
					if ( !activeRow.Update() && !calledFromAddNew )
						return null;
				}
			}

			UltraGridGroupByRow groupByRow = null;
			bool hasContext = this.GetAddNewContext( out groupByRow );

			if ( !hasContext )
				throw new InvalidOperationException( SR.GetString( "LER_Exception_328" ) );

			if ( this.HasGroupBySortColumns && null == groupByRow )
				throw new InvalidOperationException( SR.GetString( "LER_Exception_329" ) );

			RowsCollection parentRows = this.GetCurrentParentRowsForAddNew();
			UltraGridRow newRow = null;

			// When the parent rows show a template add row, the new row is made from it; otherwise
			// the data list is added to directly.
			if ( null != parentRows && TemplateAddRowLocation.None != parentRows.TemplateRowLocationDefault )
				parentRows.AddTemplateAddRowToDataListHelper( true, out newRow );
			else
				newRow = this.AddNewHelper( parentRows );

			return newRow;
		}

		internal UltraGridRow AddNewHelper( RowsCollection rows )
		{
			UltraGridLayout gridLayout = this.layout;
			UltraGrid grid = gridLayout.Grid as UltraGrid;

			if ( null == grid )
				throw new NotSupportedException( SR.GetString( "LER_EXCEPTION_314" ) );

			// Rows can only be added to a collection of data rows, not to group-by rows.
			if ( null != rows && rows.IsGroupByRows )
				throw new NotSupportedException( "Can't add a row to group-by rows collection." );

			// With no collection given, the rows holding the binding manager's current position
			// are used; if no row has that list index, no data list is found and the add fails.
			if ( null == rows )
			{
				rows = this.GetCurrentParentRowsForAddNew();
				UltraGridRow currentRow = null != rows ? rows.GetRowWithListIndex( this.BindingManager.Position ) : null;
				rows = null != currentRow ? currentRow.ParentCollection : null;
			}

			UltraGridGroupByRow groupByRow = null;
			bool hasDataList = false;
			IList dataList = null;

			if ( null != rows )
			{
				groupByRow = rows.ParentRow as UltraGridGroupByRow;
				dataList = rows.ResolvedDataList;
				hasDataList = null != dataList;
			}

			if ( !hasDataList )
				throw new InvalidOperationException( SR.GetString( "LER_Exception_328" ) );

			if ( !this.AllowAdd( dataList ) )
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_6" ) );

			// With group-by sort columns the new row needs a group-by parent to land in.
			if ( this.HasGroupBySortColumns && null == groupByRow )
				throw new InvalidOperationException( SR.GetString( "LER_Exception_329" ) );

			// Returns null without firing BeforeRowInsert when the collection has reached its
			// maximum row count.
			if ( null != rows && !rows.ContainsLessThanMaxRows )
				return null;

			// make sure the parent row is expanded
			//
			if ( null != rows.ParentRow )
			{
				if ( !rows.ParentRow.ExpandAncestors() )
					return null;

				rows.ParentRow.Expanded = true;

				if ( !rows.ParentRow.Expanded )
					return null;
			}

			BeforeRowInsertEventArgs beforeArgs = new BeforeRowInsertEventArgs( this, rows.ParentRow );
			grid.FireEvent( GridEventIds.BeforeRowInsert, beforeArgs );

			// A cancelled BeforeRowInsert stops the add before the data source is touched.
			if ( beforeArgs.Cancel )
				return null;

			UltraGridRow newRow = null;

			try
			{
				this.inAddNew = true;
				this.addedRow = null;

				if ( dataList is IBindingList )
				{
					// The template add row flag is cleared while pending edits are ended, so that
					// work is not treated as adding a template row, and it is put back in the
					// finally block whatever happens.
					bool wasAddingTemplateAddRow = rows.inAddingTemplateAddRow;
					rows.inAddingTemplateAddRow = false;

					try
					{
						RowsCollection topLevelRows = rows.TopLevelRowsCollection;

						if ( null != topLevelRows && null != topLevelRows.ParentRow )
							topLevelRows.ParentRow.EndEdit();

						UltraGridBand parentBand = this.ParentBand;
						BindingManagerBase parentBindingManager = null != parentBand ? parentBand.BindingManager : null;

						if ( null != parentBindingManager )
							parentBindingManager.EndCurrentEdit();

						if ( null != parentBindingManager )
						{
							UltraGridRow parentRow = rows.TopLevelRowsCollection.ParentRow;

							if ( null != parentRow && parentRow.InternalIsAddRow && parentRow.AreAllAncestorsCurrentRows
								&& null != parentRow.ParentCollection && parentRow.ParentCollection.Count > 1 )
							{
								// Move the parent position away and back so that the parent add row
								// gets committed to the data source.
								//
								int tempPosition = parentRow.ListIndex - 1;

								if ( tempPosition < 0 )
									tempPosition = parentRow.ListIndex + 1;

								int originalPosition = parentBindingManager.Position;
								// Position changes made here must not be treated as user
								// navigation, so the layout flag is raised for the round trip and
								// restored in the finally block even if restoring the position
								// throws.
								bool ignorePositionChange = gridLayout.IgnoreDataSourePositionChange;
								gridLayout.IgnoreDataSourePositionChange = true;

								try
								{
									try
									{
										// A failure to move away is swallowed; the finally block
										// still restores the original position.
										parentBindingManager.Position = tempPosition;
									}
									catch ( Exception )
									{
									}
								}
								finally
								{
									try
									{
										parentBindingManager.Position = originalPosition;
									}
									finally
									{
										gridLayout.IgnoreDataSourePositionChange = ignorePositionChange;
									}
								}
							}
						}
					}
					catch ( Exception exception )
					{
						// Any failure while ending pending edits surfaces as an
						// InvalidOperationException that carries the original message.
						throw new InvalidOperationException( SR.GetString( "LER_Exception_330", exception.Message ) );
					}
					finally
					{
						int rowCount = rows.Count;
						rows.inAddingTemplateAddRow = wasAddingTemplateAddRow;
					}

					bool added = false;

					// The binding manager adds the row only when this band's rows belong to the
					// current chain of ancestors; otherwise it is not positioned on this
					// collection and the list is added to directly.
					if ( null != this.BindingManager 
						&& ( null == rows.ParentRow || rows.ParentRow.AreAllAncestorsCurrentRows ) )
					{
						this.BindingManager.AddNew();

						try
						{
							// addedRow is filled in while inAddNew is set, so after AddNew the
							// binding manager is moved onto the new row if it went elsewhere; a
							// failure to reposition is ignored since the row already exists.
							if ( null != this.addedRow && null != this.BindingManager 
								&& this.BindingManager.Position != this.addedRow.ListIndex )
								this.BindingManager.Position = this.addedRow.ListIndex;
						}
						catch ( Exception )
						{
						}

						added = true;
					}

					if ( !added )
					{
						// The cached data list is dropped and resolved again before adding to it
						// directly.
						rows.DirtyDataList();
						dataList = rows.ResolvedDataList;

						if ( !( dataList is IBindingList ) )
							return null;

						( (IBindingList)dataList ).AddNew();
					}
				}
				else
				{
					bool added = false;

					// A list of a known value type can get a new default value added to it.
					//
					if ( 1 == this.Columns.BoundColumnsCount )
					{
						UltraGridColumn column = this.Columns[0];

						if ( column.PropertyDescriptor is ValuePropertyDescriptor 
							&& DataBindingUtils.IsKnownType( column.PropertyDescriptor.PropertyType ) )
						{
							object value = CreateObjectOfKnownType( column.PropertyDescriptor.PropertyType );
							dataList.Add( value );
							rows.DirtyRows();
							added = true;

							try
							{
								// The appended value is the last item, so with 3 items before the
								// add the position moves to 3.
								if ( null != this.BindingManager && this.BindingManager.Position != dataList.Count - 1 )
									this.BindingManager.Position = dataList.Count - 1;
							}
							catch ( Exception )
							{
							}
						}
					}

					if ( !added )
						throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_7" ) );
				}

				if ( rows.IsRowsDirty )
					rows.SyncRows();
			}
			finally
			{
				// Read addedRow before resetting it so the row caught during AddNew is kept, and
				// inAddNew is always cleared even when adding throws.
				newRow = this.addedRow;
				this.inAddNew = false;
				this.addedRow = null;
			}

			// If no row was caught during the add, the last row of the collection is taken as the
			// new one.
			if ( null == newRow )
				newRow = rows.GetRowWithListIndex( rows.Count - 1 );

			if ( null != newRow )
			{
				if ( null != grid )
				{
					// When the grid follows the currency manager, activation comes from the
					// position change; otherwise the new row is made the temporary active row
					// directly.
					if ( !grid.SyncWithCurrencyManager || null == this.BindingManager )
						grid.SetTempActiveRow( newRow, false );
				}

				newRow.SetDataChanged( true );

				RowScrollRegion scrollRegion = gridLayout.ActiveRowScrollRegion;

				// With no active scroll region the first region is used, so the new row is still
				// scrolled into view.
				if ( null == scrollRegion && gridLayout.RowScrollRegions.Count > 0 )
					scrollRegion = gridLayout.RowScrollRegions[0];

				if ( null != scrollRegion )
				{
					if ( null != grid )
						grid.EnsureTempActiveRowAssigned();

					scrollRegion.RegenerateVisibleRows();
					scrollRegion.ScrollRowIntoView( newRow );
				}
			}

			if ( null != newRow )
			{
				RowEventArgs afterArgs = new RowEventArgs( newRow );
				grid.FireEvent( GridEventIds.AfterRowInsert, afterArgs );
			}

			return newRow;
		}

		internal BindingManagerBase BindingManager
		{
			get
			{
				return this.bindingManager;
			}
		}

		internal string DataMember
		{
			get
			{
				return this.dataMember;
			}
		}

		private void InitBandKey()
		{
			String bandKey = null;
            CurrencyManager currency = this.bindingManager as CurrencyManager;
            
            // Key precedence: the parent column's property name for child bands, then the
            // BindingSource data member or the typed list name, then the list type name, and the
            // data member last.
            if ( this.parentColumn != null )
			{
				// build key using parent column's name property
				//
				bandKey = parentColumn.PropertyDescriptor.Name;
			}
            else if (currency != null &&
                     currency.List != null)
            {
                if (currency.List is ITypedList)
                {
                    String name = null;

                    // First try using the data member
                    BindingSource currencyManagerSource = currency.List as BindingSource;
                    if (currencyManagerSource != null)
                        name = currencyManagerSource.DataMember;

                    // If not a hierarchical row, then try with the data source's list name
                    //
                    if ( null == name || 0 == name.Length )
                        name = ((ITypedList)(currency.List)).GetListName(null);

                    bandKey = name;
                }
                else
                    // build key using the type name of the list
                    //
                    bandKey = currency.List.GetType().Name;
            }
            else
			{
				bandKey = this.dataMember;
			}
			

			// remove calc references while the key is changing
			//
            this.RemoveCalcReferences();
			
            base.Key = bandKey;


			// re-bind calculated columns to new key.
			//
			foreach(UltraGridColumn col in this.Columns)
			{
				col.BumpCalcReferenceParserInstanceVersion();
			}

			// add the calc references back
			//
            this.AddCalcReferences();
		}

		internal void InitListManager(BindingManagerBase bindingManager, String dataMember, UltraGridBand [] oldBands)
		{
			// The old data source is unwired before the new binding manager is stored, so no
			// events arrive from the previous list.
			this.UnWireDataSource();

			this.dataMember = dataMember;
			this.bindingManager = bindingManager;

			// get the band key from the Property descriptor
			//
			this.InitBandKey();
            this.InitColumns(oldBands);

            this.hookIntoList = true;

			// Only the root band binds the layout's top rows to the list.
			if ( this == this.Layout.Bands [ 0 ] )
				this.Layout.Rows.BindToList();

            // When only the data structure is extracted, columns and key are built but the binding
            // manager is dropped and no data source events are wired.
            if (this.Layout != null && this.Layout.ExtractDataStructureOnly)
            {
                this.bindingManager = null;
                return;
            }

            this.WireDataSource();
		}

		private static void   EnsureBindingManagerLoaded( UltraGridColumn chapteredColumn, UltraGridBand band )
		{
			if ( null != chapteredColumn && null != chapteredColumn.PropertyDescriptor )
			{
				string key;

				// Create the new child band
				BindingManagerBase bm = chapteredColumn.CreateChildBandBindingManagerHelper(out key);
				
				if ( null != bm )
					chapteredColumn.InitPropertyDescriptor( chapteredColumn.PropertyDescriptor, null );
			}
		}

		private void EnsureChildBandsLoaded()
		{
			// loop through all remaining chaptered columns that don't have child bands
			// and see if we can load the child band
			if( this.GetChildBandCount() < this.Columns.ChapteredColumnsCount && this.Layout != null
				&& this.HierarchicalLevel < this.layout.MaxBandDepthEnforced - 1 )
			{
				for ( int i = 0; i < this.Columns.Count; i++ )
				{
					if ( this.Columns[i].IsChaptered )
					{
						UltraGridBand cb = GridUtils.GetBandAssociatedWithChapteredColumn( this.Columns[ i ] );

						// If the band is already loaded, we don't want to do anything because
						// a given column can't have multiple child bands associated with it.
						//
						if ( cb == null || cb.BindingManager == null )
							EnsureBindingManagerLoaded( this.Columns[i], cb );
					}
				}
			}
            else
            {
                if (null != this.Layout && null != this.Layout.SortedBands)
                {
                    BandsCollection bands = this.Layout.SortedBands;
                    for ( int i = 0; i < bands.Count; i++)
                    {
                        UltraGridBand band = bands[i];
                        if (null != band && null == band.BindingManager)
						{
							// Pass in the associated column of the band.
							//
							EnsureBindingManagerLoaded(band.ParentColumn, band);
						}
                    }
                }
            }
        }

		/// <summary>
		/// Returns whether this band is based on a list that implements IBindingList.
		/// </summary>
        internal bool IsBoundToIBindingList 
        { 
            get 
            {
                return null != this.BindingList ; 
            }            
        }

        
		internal static object CreateObjectOfKnownType( Type type )
		{
            return DataBindingUtils.CreateObjectOfKnownType(type);
        }

		internal PropertyDescriptorCollection GetItemPropertiesHelper()
		{
			if (this.bindingManager != null)
			{
                return DataBindingUtils.GetItemProperties(bindingManager, GetItemPropertiesCreator);
            }
            else if (this.ParentColumn != null)
            {
                UltraGridBand	pband = this;
                ITypedList	pListWithSchema = null;

                List<PropertyDescriptor> pdCol = new List<PropertyDescriptor>();

                // Without a binding manager, parent column property descriptors are collected
                // upwards until a band whose list gives a schema; reversed, they form the path
                // from that list down to this band, as for a grandchild: child column, then
                // grandchild column.
                while (pband != null )
				{
                    pListWithSchema = pband.List as ITypedList;

                    if (pListWithSchema != null)
                        break;

                    if( null == pband.ParentColumn || null == pband.ParentColumn.PropertyDescriptor )
						break;						

                    pdCol.Add( pband.ParentColumn.PropertyDescriptor );
                    pband = pband.ParentBand;
				}

                pdCol.Reverse();

                PropertyDescriptor [] pdList = pdCol.ToArray();

                if ( null != pListWithSchema && 0 < pdList.Length )
                    return pListWithSchema.GetItemProperties(pdList);

                // if not a hierarchical row, try the parent column's property descriptor
                //
                PropertyDescriptor pdParent = null != this.ParentColumn ? this.ParentColumn.PropertyDescriptor : null;

                Type enumerableType = null;
                if (pdParent != null && DataBindingUtils.ImplementsGenericIEnumerable(pdParent.PropertyType, out enumerableType))
                {
                    // A collection of a known type, like strings, gets one column named Value.
                    if (DataBindingUtils.IsKnownType(enumerableType))
                        return new PropertyDescriptorCollection(new PropertyDescriptor[] { this.GetItemPropertiesCreator(enumerableType, "Value") });

                    return TypeDescriptor.GetProperties(enumerableType);
                }
            }

			return DataBindingUtils.GetPropertiesFromDataSource(this.Layout.Grid.DataSource);
        }

        private PropertyDescriptor GetItemPropertiesCreator(Type type, string name)
        {
            return new ValuePropertyDescriptor(type, this, name);
        }

        internal bool InitColumns(UltraGridBand[] oldBands)
		{
            int oldBoundColumnCount = 0;
            if (null != this.columns)
                oldBoundColumnCount = this.columns.BoundColumnsCount;
            
            PropertyDescriptorCollection props = this.GetItemPropertiesHelper();
			
			// No properties with no previous bound columns means nothing to build, so false is
			// returned and no columns are created.
			if ( null == props || 0 >= props.Count )
			{
                if (0 == oldBoundColumnCount)
				    return false;
			}

            ColumnsCollection oldColumnsCollection = this.columns;
            if (null != this.columns)
            {
                this.columns.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.columns = null;
            }

            bool pdsChanged = false;
            UltraGridColumn oldBoundColumn;
            List<UltraGridColumn> oldBoundColumns = null;
            if (null != oldColumnsCollection)
            {
                oldBoundColumns = new List<UltraGridColumn>(oldBoundColumnCount);
                foreach (UltraGridColumn column in oldColumnsCollection)
                {
                    if (!column.IsBound)
                        continue;
                    oldBoundColumns.Add(column);
                }
            }

            if (null != oldColumnsCollection)
            {
                // The existing columns are kept only when the properties match the old bound
                // columns in count, order and name; then just their descriptors are refreshed and
                // false is returned.
                pdsChanged = !((props != null ? props.Count : 0) == oldBoundColumnCount);
                if (!pdsChanged)
                {
                    // Check to make sure that the props in the same order and have the same names
                    //
                    for (int i = 0; i < oldBoundColumnCount; i++)
                    {
                        oldBoundColumn = oldBoundColumns[i];
                        string oldName = null != oldBoundColumn.PropertyDescriptor ? oldBoundColumn.PropertyDescriptor.Name : oldBoundColumn.Key;

                        // Names are compared case-sensitively with the current culture.
                        if (0 != string.Compare(oldName, props[i].Name, false, CultureInfo.CurrentCulture))
                        {
                            pdsChanged = true;
                            break;
                        }
                    }
                }
                    
                if (!pdsChanged)
                {
                    this.columns = oldColumnsCollection;
                    this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    for (int i = 0; i < oldBoundColumnCount; i++)
                        oldBoundColumns[i].InitPropertyDescriptor(props[i], oldBands);
                    
                    this.layout.RowScrollRegions.DirtyAllVisibleRows();

                    this.layout.Rows.DirtyRows();
                    this.hookIntoList = true;
                    this.layout.Rows.BindToList();
                    return false;
                }
            }

			// create and add a new columns for each property and initialize keys
			//
            if (null != props)
            {
                foreach (PropertyDescriptor pd in props)
                {
                    UltraGridColumn column = null;
                    if (null != oldColumnsCollection)
                    {
                        // On a schema change, an old column whose name matches a property is
                        // reused, so its settings survive.
                        for (int i = 0; i < oldColumnsCollection.Count; i++)
                        {
                            oldBoundColumn = oldColumnsCollection[i];
                            string oldName = null != oldBoundColumn.PropertyDescriptor ? oldBoundColumn.PropertyDescriptor.Name : oldBoundColumn.Key;

                            if (0 == string.Compare(oldName, pd.Name, false, CultureInfo.CurrentCulture))
                            {
                                column = oldBoundColumn;
                                break;
                            }
                        }
                    }
                        
                    if (null == column)
                    {
                        column = new UltraGridColumn( this );

                        if (null != this.Layout && NewColumnLoadStyle.Hide == this.Layout.NewColumnLoadStyleInEffect)
                            column.Hidden = true;
                    }

                    column.InitPropertyDescriptor(pd, oldBands);

                    this.Columns.InternalAdd(column);
                }
            }

            if (null != oldColumnsCollection)
            {
                if (null != this.Layout)
                {
                    // Remove the child bands of the old chaptered columns that are no longer
                    // in the new columns collection.
                    //
                    for (int i = 0; i < oldColumnsCollection.Count; i++)
                    {
                        UltraGridColumn column = oldColumnsCollection[i];
                        if (null != column && column.IsChaptered && !this.Columns.Contains(column))
                        {
							UltraGridBand band = this.Layout.Bands.GetChildBand(column);
							if (band != null)
								this.Layout.Bands.InternalRemove(band);
                        }
                    }
                }

                // Unbound columns follow the bound ones in the old collection and are appended
                // back unless a new column already uses their key.
                for (int i = oldBoundColumnCount; i < oldColumnsCollection.Count; i++)
                {
                    UltraGridColumn column = oldColumnsCollection[i];
                    if (!this.Columns.Exists(column.Key))
                        this.Columns.InternalAdd(column);
                }
            }

            this.orderedColumnsDirty = true;
            this.BumpColumnsVersion();

            // ordered positions will be initialized when we make headers
            if (pdsChanged)
            {
                // If the props have changed then verify the sorted cols
                //
                if (this.HasSortedColumns)
                    this.SortedColumns.VerifyColumns();
            }

            this.layout.RowScrollRegions.DirtyAllVisibleRows();

            // Only dirty the rows if the rows collection currently exists so that
            // it doesn't bind to the data source a second time.
            //
            if (this.layout.IsRowsCollectionAllocated)
                this.layout.Rows.DirtyRows();
            
            this.hookIntoList = true;

            if (this.layout.IsRowsCollectionAllocated)
            {
                this.layout.Rows.DirtyRows();
                this.layout.Rows.BindToList();
            }

            this.layout.ColScrollRegions.DirtyMetrics();

            this.DirtyRowLayoutCachedInfo();

            return true;
        }

		internal void ColumnAddedRemovedChangedHandler( ListChangedEventArgs e )
		{
			PropertyDescriptorCollection	props = this.GetItemPropertiesHelper();
			
			// fix band key because it may be name of deleted property descriptor
			//
			this.InitBandKey();

			bool pdsChanged = false;

			// correct names on existing columns
			//
			int i = 0;
			// Interned keys are reset so columns pick up names from renamed properties.
			for ( i = 0; i < this.Columns.Count; i++ )				
				this.Columns[i].InternalResetInternedKey();
			
			if ( null != props )
			{
				int index;

				// loop through props and add any that don't have a column and re-init any
				// that do
				//
				for ( i = 0; i < props.Count; i++ )
				{
					PropertyDescriptor pd = props[i];

					//Has a property been added?
					//
					if ( false == this.Columns.Exists( pd.Name ) )
					{
						UltraGridColumn column = new UltraGridColumn(this);
                        
						if( null != layout && NewColumnLoadStyle.Hide == layout.NewColumnLoadStyleInEffect )
							column.Hidden = true;

						column.InitPropertyDescriptor(pd, null);

						// compute where the new column should be inserted based on where the
						// matching prop was inserted. Use the bound columns since the unbound
						// columns can appear anywhere in the collection.
						//
						index = Math.Min(i, this.columns.BoundColumnsCount );

						this.Columns.InternalInsert( index, column );
						pdsChanged = true;
					}
					else
					{
						UltraGridColumn boundColumn = this.Columns[pd.Name];

                        boundColumn.InitPropertyDescriptor(pd, null);
						pdsChanged = true;
					}					
				}
			}

			// now remove any columns that don't have props anymore
			//
			for ( i = 0; i < this.Columns.Count; i++ )
			{
				UltraGridColumn column = this.Columns[ i ];

				if ( column.IsBound )
				{
					PropertyDescriptor pd = (null != props) ? props.Find( column.Key, true ) : null;

					if ( null == pd )
					{
						// remove any bands associated with chaptered columns
						//
						if ( column.IsChaptered )
						{
							UltraGridBand childBand = (null != this.Layout && null != this.Layout.Bands)
								? this.Layout.Bands.FindBand( column )
								: null;
							if ( null != childBand )
							{
								this.Layout.Bands.InternalRemove( childBand );
								// Removing a child band changes how many rows can scroll, so that
								// count's version is bumped.
								this.Layout.BumpScrollableRowCountVersion();
							}								
						}


						// remove the column from the columns collections
						//
						this.Columns.InternalRemoveColumn( column );
                        // The next column moves into the current index.
                        i--;

						pdsChanged = true;
					}
				}
			}
			
			this.orderedColumnsDirty = true;
			this.BumpColumnsVersion();

			// ordered positions will be initialized when we make headers
			if ( pdsChanged )
			{
				// verify sorted cols
				//
				if ( this.HasSortedColumns )
					this.SortedColumns.VerifyColumns();

                if (null != this.RowEditTemplate)
                    this.RowEditTemplate.OnBandColumnsChanged();
			}
            
            // We also need to dirty the visible rows for each region so they rebuild a new Column list.
            // Since we're dirtying all of the visible rows, the default column list for the band and
            // all descendants will be rebuilt as well as the column list for the visible rows.
#pragma warning disable 618,612
            this.layout.SynchronizedColListsDirty = true;
#pragma warning restore 618,612
            // Dirty only the visible rows for all of the row scroll regions.
            this.layout.RowScrollRegions.DirtyAllVisibleRows();

            this.layout.ColScrollRegions.DirtyMetrics();

            this.DirtyRowLayoutCachedInfo();
        }

        internal int ColumnsVersion
        {
            get
            {
                return this.columnsVersion;
            }
        }

        internal void BumpColumnsVersion()
        {
            // Any change to the column set invalidates the column order, tab order and draw caches
            // together.
            columnsVersion++;
            this.orderedColumnsDirty = true;
            this.DirtyTabOrderedColumns();
            this.ClearDrawCache();

        }


        /// <summary>
		/// Returns a collection of <see cref="UltraGridColumn"/> objects that represents the columns that have been bound
		/// to a list.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Columns")]
		[LocalizedCategory("LC_Collection")]
		[Editor( typeof( ColumnUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnsCollection Columns
		{
			get
			{
				if ( null == this.columns )
				{
					this.columns = new ColumnsCollection( this );
					this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.columns;
			}
		}

		internal bool HasColumnsBeenAllocated
		{
			get
			{
				return this.columns != null;
			}
		}

		/// <summary>
		/// Returns true if columns has been initialized and has some columns in it. Used internally by the serializer.
		/// </summary>
		protected bool ShouldSerializeColumns()
		{
			if ( null != columns )
			{
				// With AlwaysSerializeBandsAndColumns set, any columns are serialized even when
				// none holds non-default values.
				if (this.columns.Count > 0 &&
					this.Layout != null &&
					this.Layout.AlwaysSerializeBandsAndColumns)
					return true;

				foreach( UltraGridColumn column in this.columns )
				{
					if ( column.ShouldSerialize() )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Resets Columns to its default setting. Columns will no longer be
		/// serialized because serializer determines if something should be serialized
		/// by calling <see cref="ShouldSerializeColumns"/> which will return false after
		/// <see cref="ResetColumns"/> is called.
		/// This method will also the reset the properties of individual columns in the
		/// collection that also exist in the bands <see cref="UltraGridColumn.ResetOrder"/>,
		/// <see cref="UltraGridColumn.ResetWidth"/>,<see cref="UltraGridColumn.ResetHidden"/>
		/// </summary>
		public void ResetColumns()
		{
			if ( null != columns )
			{
				// since we are resetting, remove any unbound columns
				this.columns.ClearUnbound();

				// loop thru remaining columns and reset order and width
				foreach( UltraGridColumn column in this.Columns )
				{
					// reset the column
					column.Reset();

					if ( column.IsHeaderAllocated )
					{
						column.Header.InternalResetVisiblePos();

						//Force ordering at next sorting
						//
						this.orderedColumnsDirty = true;
					}										
				}
			}
		}

		/// <summary>
		/// Returns a collection of <see cref="UltraGridGroup"/> objects that represent the groups in this band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Groups")]
		[LocalizedCategory("LC_Collection")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupsCollection Groups
		{
			get
			{
				if ( null == this.groups )
				{
					this.groups = new GroupsCollection( this );
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

		/// <summary>
		/// Returns true if groups has been initialized and has any groups in it. Used internally by the serializer.
		/// </summary>
		protected bool ShouldSerializeGroups()
		{
			return null != this.groups && this.groups.Count > 0;
		}

		/// <summary>
		/// Checks if SortedColumns or serialized SortedColumsIDs indicate that the
		/// SortedColumns property should be serialized.
		/// </summary>
		protected bool ShouldSerializeSortedColumns()
		{
			return null != this.sortedColumns && 
				( 0 < sortedColumns.Count || this.sortedColumns.HasSerializedColumnIDs );
		}

		/// <summary>
		/// Resets Groups to its default setting. Groups will no longer be
		/// serialized because serializer determines if something should be serialized
		/// by calling <see cref="ShouldSerializeGroups"/> which will return false after
		/// <see cref="ResetGroups"/> is called.
        /// </summary>
		public void ResetGroups()
		{
			if ( null != this.groups )
			{
				this.groups.Clear();
			}
		}


		private UltraGridOverride overrideObj;

		/// <summary>
		/// Returns an object that is used to do attribute overrides for this band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Override")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraGridOverride Override
		{
			get
			{
				if ( this.overrideObj == null )
				{
					overrideObj = new UltraGridOverride( layout );
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;									
				}

				return this.overrideObj;
			}

			set
			{
				if ( value != this.overrideObj )
				{
					// The change handler moves from the old override to the new one, so the
					// replaced object no longer raises notifications for this band.
					if ( null != overrideObj )
						overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.overrideObj = value;

					if ( null != overrideObj )
						overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// Notify the overrides property changed
					//
					this.NotifyPropChange( PropertyIds.Override );
				}
			}
		}

		/// <summary>
		/// Returns true if an override object has been allocated for this band.
		/// </summary>
		///<seealso cref="HasCardSettings"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasOverride
		{
			get
			{
				return null != overrideObj;
			}
		}

		/// <summary>
		/// Checks if the override exists and has values in it. Used internally by serializer.
		/// </summary>
		protected bool ShouldSerializeOverride()
		{
			return this.HasOverride && overrideObj.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="UltraGridBand.Override"/> to its default setting. Override will no longer be
		/// serialized because serializer determines if something should be serialized
		/// by calling <see cref="UltraGridBand.ShouldSerializeOverride"/> which will return false after
		/// Reset is called.
		/// </summary>
		public void ResetOverride()
		{
			if ( this.HasOverride )
				overrideObj.Reset();
		}

		/// <summary>
		/// Gets and returns the object which holds card settings like card scroll bars
		/// and card label height.
		/// </summary>
		/// <seealso cref="HasCardSettings"/>
		[LocalizedDescription("LD_UltraGridBand_P_CardSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraGridCardSettings CardSettings
		{
			get
			{
				if ( null == this.cardSettings )
				{
					cardSettings = new Infragistics.Win.UltraWinGrid.UltraGridCardSettings( this );
					this.cardSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;									
				}

				return this.cardSettings;
			}
		}

		internal CardScrollbars CardScrollbarsResolved
		{
			get
			{
				// Don't display any scroll bars for printing and exporting layout since
				// those layouts are not added to the form (at least under normal circumstancies).
				//
				UltraGridLayout layout = this.Layout;
				// Print and export layouts get no card scroll bars; without card settings the
				// default is horizontal.
				if ( null != layout && ( layout.IsPrintLayout || layout.IsExportLayout ) )
					return CardScrollbars.None;

				if ( null == this.cardSettings )
					return CardScrollbars.Horizontal;

				return this.cardSettings.CardScrollbars;
			}
		}

		internal int CardAreaHorizontalScrollbarHeightResolved
		{
			get
			{
				// Use layout's scrollbar size to determine the height since its affected
				// by the control height.
				//
				int height = null != this.layout 
					? this.layout.HorizontalScrollBarHeightResolved
					: SystemInformation.HorizontalScrollBarHeight;

				// The height counts only when card scroll bars are horizontal; otherwise no space
				// is kept for them.
				if ( CardScrollbars.Horizontal != this.CardScrollbarsResolved )
					return 0;

				return height;
			}
		}

		/// <summary>
		/// Returns true if the band has card settings object allocated for it.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCardSettings
		{
			get
			{
				return null != cardSettings;
			}
		}
		
		/// <summary>
		/// Checks if the CardSetting object exists and has values in it. Used internally by serializer.
		/// </summary>
		protected bool ShouldSerializeCardSettings()
		{
			return this.HasCardSettings && this.cardSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets <see cref="UltraGridBand.CardSettings"/> to its default setting.
		/// </summary>
		public void ResetCardSettings()
		{
			if ( this.HasCardSettings )
				cardSettings.Reset();
		}

		/// <summary>
		/// Resolved Header's caption.
		/// Lookin order: AddButtonCaption, BandHeader.Caption, Key, first column header caption.
		/// </summary>
		internal string AddButtonCaptionResolved
		{
			get
			{
				// Caption order: the add button caption, the band header caption, the band key,
				// then the first visible header's caption, else empty.
				string resolvedCaption = this.addButtonCaption;

				if ( null != resolvedCaption && 0 != resolvedCaption.Length )
					return resolvedCaption;

				if ( !string.IsNullOrEmpty( this.Header.Caption ) )
					return this.header.Caption;

				if ( null != this.Key && this.Key.Length > 0 )
					return this.Key;

                HeaderBase header = OrderedHeaders.FirstVisibleHeader;

				if ( null != header )
					return header.Caption;

				return string.Empty;
			}
		}

		// Since we are storing the alternate row settings on the override, even if the band's
		// override doesn't have alternate row settings, we have to check the layout's override
		// because it may have alternate row settings.
		//
		/// <summary>
		/// Returns true if the this band has either a row or card
		/// alternate appearance
		/// </summary>
		internal bool HasAlternateAppearances
		{
			get
			{
				// The layout override is checked as well, since alternate row appearance can be
				// set there for all bands.
				return ( null != this.overrideObj && 
					( this.overrideObj.HasRowAlternateAppearance  ) )
					|| ( this.layout.HasOverride &&
					( this.layout.Override.HasRowAlternateAppearance ) );
			}
		}

		internal AllowAddNew AllowAddNewResolved
		{
			get
			{
				// No add new without an UltraGrid and a data source; otherwise a band override
				// value wins over the layout default only when it is set.
				if ( !( this.Layout.Grid is UltraGrid ) 
					|| null == this.Layout.Grid.DataSource )
					return AllowAddNew.No;

				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowAddNew() )
					return this.overrideObj.AllowAddNew;

				return this.layout.AllowAddNewDefault;
			}
		}
	}
}
