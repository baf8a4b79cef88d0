using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using System.Runtime.Serialization;

using Infragistics.Win.Layout;

using Infragistics.Win.CalcEngine;



namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The <b>UltraGridBand</b> is a core element of the UltraGrid object model. It represents a collection of rows and columns of information in a single band. All the appearance and formatting for the displayed data resides at the band level. Within a band the rows are drawn in two areas: a scrolling area and a fixed area. The UltraGridBand object model has a number of highly useful band level features that allow you to control the appearance and functionality of your data. 
    /// </summary>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup
	{
        #region ColumnFilters

	    /// <summary>
		/// Returns reference to a ColumnFiltersCollection object that contains column filters for this band.
		/// </summary>
		/// <remarks>
		/// <p class="body">Row filtering can be performed using the ColumnFiltersCollection object. 
		/// ColumnFiltersCollection is a collection of ColumnFilter objects one for each filterable 
		/// column on which filters have been applied. You can also use the FilterConditions
		/// off the columns to perform row filtering or autocomplete.</p>
		/// <seealso cref="UltraGridColumn.FilterConditions"/>
		/// <seealso cref="ColumnFiltersCollection"/>
		/// <seealso cref="ColumnFilter"/>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if ( null == this.columnFilters )
				{
					this.columnFilters = new ColumnFiltersCollection( this );

					// The band listens to property changes on the filters so that changing them
					// raises this band's own sub-object notifications.
					this.columnFilters.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.columnFilters;
			}
		}

		internal ColumnFiltersCollection ColumnFiltersInternal
		{
			get
			{
				// Even without auto-complete, we should create the collection right away. Otherwise
				// the first row filter won't be applied.
				// 
				if ( null != this.layout && null != this.layout.AutoCompleteFilterCondition )
				{
					return this.ColumnFilters;
				}

				return this.columnFilters;
			}
		}

		internal bool HasColumnFilters
		{
			get
			{
				return null != this.columnFilters;
			}
		}

		internal bool ShouldSerializeColumnFilters( )
		{
			// HasColumnFilters is checked first so that asking whether to serialize never creates
			// the collection.
			return this.HasColumnFilters && this.ColumnFilters.InternalShouldSerialize( );
		}

		internal void ResetColumnFilters( )
		{
			if ( null != this.columnFilters )
				this.columnFilters.ClearAllFilters( );
		}

        #endregion // ColumnFilters

		#region RowFilterModeResolved

		/// <summary>
		/// Resolved value of RowFilterMode property (band level value if specified or layout level value).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public RowFilterMode RowFilterModeResolved
		{
			get
			{
				// The root band and bands that show fixed headers always filter across all rows in
				// the band, whatever the override says.
				if ( null == this.ParentBand )
					return RowFilterMode.AllRowsInBand;

				var viewStyle = this.Layout.ViewStyleImpl;
				if ( null != viewStyle && viewStyle.BandHasFixedHeaders( this ) )
					return RowFilterMode.AllRowsInBand;
			
				if ( this.HasOverride && this.overrideObj.ShouldSerializeRowFilterMode( ) )
					return this.overrideObj.RowFilterMode;

				return this.Layout.RowFilterModeDefault;
			}
		}

		#endregion // RowFilterModeResolved

		#region AllowRowFilteringResolved

		internal DefaultableBoolean AllowRowFilteringResolved
		{
			get
			{
				// Resolution order is band override, then layout override, then a default derived
				// from the filter UI type: the Default UI type turns filtering off.
				if ( this.HasOverride 
					&& this.overrideObj.ShouldSerializeAllowRowFiltering( ) )
					return this.overrideObj.AllowRowFiltering;

				if ( this.layout.HasOverride && this.layout.OverrideInternal.ShouldSerializeAllowRowFiltering( ) )
					return this.layout.OverrideInternal.AllowRowFiltering;

				return this.FilterUITypeResolvedDefault ==  FilterUIType.Default 
					? DefaultableBoolean.False : DefaultableBoolean.True;
			}
		}

		#endregion // AllowRowFilteringResolved

		#region RowFilterActionResolved

		/// <summary>
		/// Resolved value of RowFilterAction property (band level value if specified or layout level value).
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public RowFilterAction RowFilterActionResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeRowFilterAction( ) )
					return this.overrideObj.RowFilterAction;

				return this.Layout.RowFilterActionDefault;
			}
		}

		#endregion // RowFilterActionResolved
		
		#region RowFiltersVersion

		internal int RowFiltersVersion
		{
			get
			{
				// The effective version is the sum of band and layout counters, so bumping either
				// one invalidates cached filter results for this band.
				int retVal = this.rowFiltersVersion;
				if ( null != this.layout )
					retVal += this.layout.RowFiltersVersion;
				return retVal;
			}
		}

		internal void BumpRowFiltersVersion( )
		{
			this.rowFiltersVersion++;

			if ( null != this.Layout )
			{
				// Filtering changes which rows and cell elements are shown, so cached cell element
				// content and the grand verification are dirtied too.
				this.Layout.BumpCellChildElementsCacheVersion( );
				this.Layout.BumpGrandVerifyVersion( );
			}
		}

		#endregion // RowFiltersVersion

		#region GetValueForFilterComparision

		internal static object GetValueForFilterComparision( UltraGridRow row, UltraGridColumn column )
		{
			bool forceGetDisplayValue = false;
			return GetValueForFilterComparision( row, column, ref forceGetDisplayValue );
		}

		/// <summary>
		/// forceGetDisplayValue works in both directions: passing true forces display text, and it
		/// is set to true once any editor compares by text, so callers that reuse the flag across
		/// rows keep comparing text with text.
		/// </summary>
		internal static object GetValueForFilterComparision( UltraGridRow row, UltraGridColumn column, ref bool forceGetDisplayValue )
		{
			object val = row.GetCellValue( column );
			val = GetValueForFilterComparisionHelper( val, row, column, ref forceGetDisplayValue );
			return val;
		}

		internal static object GetValueForFilterComparisionHelper( object val, UltraGridRow row, UltraGridColumn column, ref bool forceGetDisplayValue )
		{
			EmbeddableEditorBase editor = column.GetEditor( row );
			if ( null != editor )
			{
				val = editor.GetDataFilteredDestinationValue( val, ConversionDirection.OwnerToEditor, column.EditorOwnerInfo, row );

				// If the editor doesn't compare by value, compare by the display text.
				//
				if ( forceGetDisplayValue || ! editor.ComparesByValue( column.EditorOwnerInfo, row ) )
				{
					// Without a row there is no cell to format, so the editor converts the value
					// straight to text.
					if ( null != row )
						val = column.GetCellText( row, val );
					else
						val = editor.DataValueToText( val, column.EditorOwnerInfo, row );

					forceGetDisplayValue = true;
				}
			}

			// A null value is normalized to DBNull so filter comparisons treat missing values one
			// way.
			if ( null == val )
				val = DBNull.Value;

			return val;
		}

		#endregion // GetValueForFilterComparision

		#region Filter drop down texts

		internal static string FilterCustomText
		{
			get
			{
				return SR.GetString( "RowFilterDropDownCustomItem" );
			}
		}

		internal static string FilterAllText
		{
			get
			{
				return SR.GetString( "RowFilterDropDownAllItem" );
			}
		}

		internal static string FilterBlanks
		{
			get
			{
				return SR.GetString( "RowFilterDropDownBlanksItem" );
			}
		}

		internal static string FilterNonBlanks
		{
			get
			{
				return SR.GetString( "RowFilterDropDownNonBlanksItem" );
			}
		}

		internal static string FilterErrors
		{
			get
			{
				return SR.GetString( "RowFilterDropDownErrorsItem" );
			}
		}

		internal static string FilterNonErrors
		{
			get
			{
				return SR.GetString( "RowFilterDropDownNonErrorsItem" );
			}
		}

		#endregion // Filter drop down texts

		#region LoadFilterValueListHelper

		internal bool LoadFilterValueListHelper( ValueList valueList, RowsCollection rows, UltraGridColumn column, bool includeFilteredOutRows, FilterValueListOptions options )
		{
			return this.LoadFilterValueListHelper( valueList, rows, column, includeFilteredOutRows, options, true );
		}

		internal bool LoadFilterValueListHelper( ValueList valueList, RowsCollection rows, UltraGridColumn column, bool includeFilteredOutRows, FilterValueListOptions options, bool fireRowFilterDropDownPopulateEvents )
		{
			// The list is always cleared first, so every call rebuilds the items from scratch. A
			// null column gets the default item set below, but the RowFilterAction branch still
			// dereferences column, so callers are expected to pass one there.
			valueList.ValueListItems.Clear( );

			FilterOperandDropDownItems dropDownItems;
			if ( null != column )
				dropDownItems = column.FilterOperandDropDownItemsResolved;
			else
				dropDownItems = FilterOperandDropDownItems.Blanks | FilterOperandDropDownItems.NonBlanks 
					| FilterOperandDropDownItems.Custom | FilterOperandDropDownItems.CellValues | FilterOperandDropDownItems.All;

			switch ( options )
			{
				case FilterValueListOptions.None:
					if ( FilterUIType.HeaderIcons == this.FilterUITypeResolved 
						&& FilterOperandDropDownItems.All == ( dropDownItems & FilterOperandDropDownItems.All ) )
						valueList.ValueListItems.Add( new FilterValueListItem( FilterAllText, FilterAllText ) );

					if ( FilterOperandDropDownItems.Custom == ( dropDownItems & FilterOperandDropDownItems.Custom ) )
					{
						// In the filter row the custom item gets a data value that matches nothing else.
						//
						if ( FilterUIType.FilterRow == this.FilterUITypeResolved )
							valueList.ValueListItems.Add( new FilterValueListItem( new object( ), FilterCustomText ) );
						else
							valueList.ValueListItems.Add( new FilterValueListItem( FilterCustomText, FilterCustomText ) );
					}

					if ( FilterOperandDropDownItems.Blanks == ( dropDownItems & FilterOperandDropDownItems.Blanks ) )
						valueList.ValueListItems.Add( new FilterValueListItem( FilterBlanks, FilterBlanks ) );

					if ( FilterOperandDropDownItems.NonBlanks == ( dropDownItems & FilterOperandDropDownItems.NonBlanks ) )
						valueList.ValueListItems.Add( new FilterValueListItem( FilterNonBlanks, FilterNonBlanks ) );
					break;
				case FilterValueListOptions.FilterUIProvider:
					if ( FilterOperandDropDownItems.All == ( dropDownItems & FilterOperandDropDownItems.All ) )
						valueList.ValueListItems.Add( new FilterValueListItem( FilterAllText, FilterAllText ) );

					if ( FilterOperandDropDownItems.Blanks == ( dropDownItems & FilterOperandDropDownItems.Blanks ) )
						valueList.ValueListItems.Add( new FilterValueListItem( FilterBlanks, FilterBlanks ) );
					break;
			}

			// The Errors and NonErrors items are offered only when the band resolves data error
			// support on cells, and never for the CellValuesOnly option.
			if ( FilterValueListOptions.CellValuesOnly != options && this.SupportsDataErrorInfoOnCellsResolved )
			{
				if ( FilterOperandDropDownItems.Errors == ( dropDownItems & FilterOperandDropDownItems.Errors ) )
					valueList.ValueListItems.Add( new FilterValueListItem( FilterErrors, FilterErrors ) );

				if ( FilterOperandDropDownItems.NonErrors == ( dropDownItems & FilterOperandDropDownItems.NonErrors ) )
					valueList.ValueListItems.Add( new FilterValueListItem( FilterNonErrors, FilterNonErrors ) );
			}

			// When the resolved drop-down items exclude cell values, the method returns before the
			// populate events fire, so listeners never see lists holding only the special items.
			if ( FilterOperandDropDownItems.CellValues != ( dropDownItems & FilterOperandDropDownItems.CellValues ) )
				return true;

			if ( fireRowFilterDropDownPopulateEvents )
			{
				UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
				if ( null != grid )
				{
					BeforeRowFilterDropDownPopulateEventArgs beforeArgs = new BeforeRowFilterDropDownPopulateEventArgs( column, rows, valueList );
					grid.FireCommonEvent( CommonEventIds.BeforeRowFilterDropDownPopulate, beforeArgs );

					// The listener has populated the value list itself.
					//
					if ( beforeArgs.Handled )
						return true;
				}
			}

			// With a RowFilterAction of None no cell values are collected, but the special items
			// added above stay in the list and the after event still fires.
			if ( RowFilterAction.None != this.RowFilterActionResolved )
			{
				// Make sure formula columns have their values calculated before collecting the cell values.
				//
				if ( column.HasFormulaHolder && column.FormulaHolder.HasActiveFormula )
				{
					UltraGridBand columnBand = column.Band;
					UltraGridLayout columnLayout = null != columnBand ? columnBand.Layout : null;
					UltraGridBase columnGrid = null != columnLayout ? columnLayout.Grid : null;
					IUltraCalcManager calcManager = null != columnGrid ? columnGrid.CalcManager : null;

					if ( null != calcManager )
					{
						// Pending calc events are processed first so the following
						// EnsureCalculated works from up-to-date formula state.
						calcManager.ProcessEventQueue( );

						ColumnReference columnReference = column.CalcReference;
						try
						{
							// The deferred recalc override is switched on only for the duration of
							// the forced calculation, and the finally block turns it off again
							// even if the calculation throws.
							columnReference.disableRecalcDeferredOverride = true;
							columnLayout.AddRecalcDeferredFormulasToRecalcChain_Helper( columnReference );
							calcManager.EnsureCalculated( columnReference, true );
						}
						finally
						{
							columnReference.disableRecalcDeferredOverride = false;
						}
					}
				}

				Hashtable table = new Hashtable( );
				TraverseRowsCallback callback = new TraverseRowsCallback( this, column, table, includeFilteredOutRows, rows );

				if ( null != rows )
					rows.TopLevelRowsCollection.InternalTraverseRowsHelper( this, callback, true );
				else
					this.Layout.Rows.InternalTraverseRowsHelper( this, callback, true );

				DictionaryEntry[] entries = new DictionaryEntry[ table.Count ];
				table.CopyTo( entries, 0 );

				// Items with the same display text get their value appended so they can be told apart.
				//
				if ( ! callback.hasImagesInTable )
				{
					Array.Sort( entries, new FilterDropDownItemComparer( true, column ) );

					// A shallow copy of the sorted array; since DictionaryEntry is a struct,
					// changing entries[i].Value below leaves the copy's texts untouched.
					DictionaryEntry[] sortedEntries = entries.Clone( ) as DictionaryEntry[];
					for ( int i = 0; i < entries.Length; i++ )
					{
						// Entries are sorted by display text first so equal texts sit next to each
						// other; a text equal to its left or right neighbour gets its data value
						// appended, e.g. two "Smith" entries with keys 3 and 7 become "Smith (3)"
						// and "Smith (7)". Indexing sortedEntries keeps the comparison on the
						// unmodified texts while entries is rewritten.
						if ( i > 0 && sortedEntries[i].Value.ToString( ) == sortedEntries[i - 1].Value.ToString( ) )
							entries[i].Value = entries[i].Value + " (" + entries[i].Key + ")";
						else if ( i < entries.Length - 1 && sortedEntries[i].Value.ToString( ) == sortedEntries[i + 1].Value.ToString( ) )
							entries[i].Value = entries[i].Value + " (" + entries[i].Key + ")";
					}
				}

				// Only a null column makes the first condition true, and the Editor call is not
				// reached for it; with images in the table the order falls back to values because
				// the text no longer stands alone.
				bool sortByDisplayText = null == column || ! column.Editor.ComparesByValue( column.EditorOwnerInfo, null );
				if ( callback.hasImagesInTable )
					sortByDisplayText = false;

				valueList.DisplayStyle = callback.hasImagesInTable 
					? ValueListDisplayStyle.DisplayTextAndPicture : ValueListDisplayStyle.Default;

				// This second sort sets the final order of the items: by display text when the
				// editor does not compare by value, otherwise by value.
				Array.Sort( entries, new FilterDropDownItemComparer( sortByDisplayText, column ) );

				ValueListItemsCollection items = valueList.ValueListItems;
				for ( int i = 0; i < entries.Length; i++ )
				{
					object entryValue = entries[i].Value;
					TraverseRowsCallback.ImageAndDisplayText imageAndText = entryValue as TraverseRowsCallback.ImageAndDisplayText;

					ValueListItem item = items.Add( entries[i].Key, null == imageAndText ? entryValue.ToString( ) : imageAndText.displayText );

					if ( null != imageAndText && null != imageAndText.image )
						item.Appearance.Image = imageAndText.image;
				}

				valueList.BumpContentsVersion( );
			}

			if ( fireRowFilterDropDownPopulateEvents )
			{
				UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
				if ( null != grid )
				{
					AfterRowFilterDropDownPopulateEventArgs afterArgs = new AfterRowFilterDropDownPopulateEventArgs( column, rows, valueList );
					grid.FireCommonEvent( CommonEventIds.AfterRowFilterDropDownPopulate, afterArgs );
				}
			}

			return true;
		}

		#endregion // LoadFilterValueListHelper

		#region LoadFilterValueList

		internal bool LoadFilterValueList( ValueList valueList, HeaderUIElement headerElement, bool includeFilteredOutRows, FilterValueListOptions options )
		{
			valueList.ValueListItems.Clear( );

			RowFilterMode filterMode = this.RowFilterModeResolved;

			// The header's context supplies the column, and in sibling mode the rows collection;
			// without them nothing can be loaded and false is returned.
			ColumnHeader columnHeader = (ColumnHeader)headerElement.GetContext( typeof( ColumnHeader ), true );
			if ( null == columnHeader )
				return false;

			UltraGridColumn column = columnHeader.Column;
			if ( null == column )
				return false;

			bool retVal = false;

			if ( RowFilterMode.AllRowsInBand == filterMode )
			{
				retVal = this.LoadFilterValueListHelper( valueList, null, column, includeFilteredOutRows, options );
			}
			else if ( RowFilterMode.SiblingRowsOnly == filterMode )
			{
				RowsCollection rows = (RowsCollection)headerElement.GetContext( typeof( RowsCollection ), true );
				if ( null != rows )
					retVal = this.LoadFilterValueListHelper( valueList, rows, column, includeFilteredOutRows, options );
				else
					retVal = false;
			}
			else
			{
				return false;
			}

			return retVal;
		}

		#endregion // LoadFilterValueList

		#region AreAnyBandFiltersActive

		internal bool AreAnyBandFiltersActive
		{
			get
			{
				RowFilterMode filterMode = this.RowFilterModeResolved;

				// In AllRowsInBand mode the band-level filters decide. Otherwise an auto-complete
				// condition on the layout still counts as active.
				if ( this.HasColumnFilters && RowFilterMode.AllRowsInBand == filterMode )
				{
					return this.ColumnFilters.IsAnyColumnFilterActive;
				}

				FilterCondition filterCondition = null != this.layout ? this.layout.AutoCompleteFilterCondition : null;
				if ( null != filterCondition )
					return true;

				return false;
			}
		}

		#endregion // AreAnyBandFiltersActive

        #region Summaries

        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [ LocalizedDescription( "LD_UltraGridBand_P_Summaries" ) ]
        public SummarySettingsCollection Summaries
        {
            get
            {
                if ( null == this.summaries )
                {
                    this.summaries = new SummarySettingsCollection( this );

                    this.summaries.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( base.SubObjectPropChangeHandler );
                }

                return this.summaries;
            }
        }

        #endregion // Summaries

        #region SummaryFooterCaption

        internal bool SummaryFooterCaptionVisibleResolved
        { 
            get
            { 
                // An explicit override value of False hides the caption, while True and Default
                // both show it; with no layout it is visible.
                if ( this.HasOverride && Override.ShouldSerializeSummaryFooterCaptionVisible( ) )
                    return DefaultableBoolean.False == this.Override.SummaryFooterCaptionVisible ? false : true;

                if ( null == this.Layout )
                    return true;

                return this.Layout.SummaryFooterCaptionVisibleDefault;
            } 
        }

        /// <summary>
        /// Indicates the caption of the <b>SummaryFooter</b> element when SummaryDisplayArea 
        /// property is set to <b>SummaryFooter</b> or if the summary is a group by summary. If a 
        /// band has group by rows, then the caption is displayed along the group by row for each
        /// group. In this case, if <b>SummaryFooterCaption</b> is not set explicitly, it uses
        /// the caption from RowLayoutColumnInfo or label from SummarySettings.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Caption for the summary footer area.
        /// </p>
        /// </remarks>
		[ Localizable( true ) ]
        [ LocalizedDescription( "LDR_SummaryFooterCaption" ) ]
        public string SummaryFooterCaption
        {
            get 
            {
                // A null caption means it is not set, and the localized default depends on whether
                // this is the root band; the Internal property exposes the raw null.
                if ( null == this.summaryFooterCaption )
                {
                    if ( null == this.ParentBand ) 
                        return SR.GetString( "SummaryFooterCaption_RootRows" );
                    else
                        return SR.GetString( "SummaryFooterCaption_ChildBandNonGroupByRows" );
                }

                return this.summaryFooterCaption; 
            }
            set
            {
                // The culture-aware compare skips the change notification when the new value
                // equals the current one, which covers setting null on an unset caption.
                if ( 0 == string.Compare( this.summaryFooterCaption, value, false, System.Globalization.CultureInfo.CurrentCulture ) )
                    return;

                this.summaryFooterCaption = value;
             
                this.NotifyPropChange(PropertyIds.SummaryFooterCaption);
            }
        }

        internal string SummaryFooterCaptionInternal
        {
            get { return this.summaryFooterCaption; }
        }

		/// <summary>
		/// Returns true if the SummaryFooterCaption property should be serialized.
		/// </summary>
		protected bool ShouldSerializeSummaryFooterCaption( )
		{
			return this.summaryFooterCaption != null;
		}
        
        /// <summary>
		/// Resets the SummaryFooterCaption property to its default value (null).
		/// </summary>
		public void ResetSummaryFooterCaption( )
		{
			// Going through the setter means resetting also raises the property change
			// notification.
			this.SummaryFooterCaption = null;
		}

        #endregion // SummaryFooterCaption

        #region HasSummaries

        internal bool HasSummaries
        {
            get
            {
                return null != this.summaries && this.summaries.Count > 0;
            }
        }

		/// <summary>
		/// Returns true if the Summaries collection should be serialized.
		/// </summary>
		protected bool ShouldSerializeSummaries( )
		{
			return this.HasSummaries;
		}
        
        /// <summary>
		/// Clears the Summaries collection.
		/// </summary>
		public void ResetSummaries( )
		{
            if ( null != this.summaries )
				this.summaries.Clear( );
		}

        #endregion // HasSummaries

		#region InternalRefreshSummaries

		// Refreshes the summaries of this band and of the parent bands whose summary settings
		// refer to this band.
		// 
		internal void InternalRefreshSummaries( )
		{
			UltraGridBand band = this;
			bool needDirtyGridElement = false;

			while ( null != band )
			{
				if ( band.HasSummaries )
				{
					// The band that started the refresh is passed to every ancestor's summaries,
					// so parent summaries that refer to this band are dirtied. The OR keeps the
					// result true once any band reports a change, and the grid element is dirtied
					// once at the end.
					needDirtyGridElement = band.Summaries.DirtySummarySettings( this )
						|| needDirtyGridElement;
				}

				band = band.ParentBand;
			}

			if ( needDirtyGridElement && null != this.Layout )
				this.Layout.DirtyGridElement( );
		}

		#endregion // InternalRefreshSummaries

        #region OrderedColumnHeaders
        
		private void InitializeOrderedColumns()
		{
			// The dirty flag is cleared up front; the rebuild below is what makes the collection
			// valid again.
			this.orderedColumnsDirty = false;

			// For better performance, we create and initialize a new array out of the columncollection.
			// (Create one with more space than needed to reduce all the additional copying on additions.)
            int capacity  = this.Columns.Count;
			if ( capacity < 10 )
				capacity = 10;

			// We recycle headercollection if possible so as not to take an extra performance hit
			// by having to allocate new arrays. 
			if ( null == this.orderedColumns )
				orderedColumns = new HeadersCollection(capacity);
			else
			{
				orderedColumns.InternalClear();
				orderedColumns.Capacity = capacity;	        
			}

			for( int i = 0; i < this.Columns.Count; i++ )
                orderedColumns.InternalAdd(this.Columns[i].Header);

			if ( 1 < orderedColumns.Count )
			{
				// Sort them according to their Columns' Hidden/Position.
				IComparer orderedColumnsComparer = new HeaderComparer();
				orderedColumns.Sort( orderedColumnsComparer );
			}

            // After sorting, each header's visible position is reset to its actual index in the
            // ordered list.
            SetVisiblePositionsToActual(orderedColumns);

			// Set the orderedColumns to read-only, since it is an array
			// that was allocated for the exact size of the number of columns
			// to improve performance of accessing them.
			//
            this.orderedColumns.SetReadOnly(true);

			// Any change in header order also makes the tab-ordered columns stale.
			DirtyTabOrderedColumns();
		}

        #region InitializeOrderedGroups

        private void InitializeOrderedGroups()
        {
            this.orderedGroupsDirty = false;

            // For better performance, we create and initialize a new array out of the groups collection.
            // (Create one with more space than needed to reduce all the additional copying on additions.)
            int capacity  = this.Groups.Count;
            if ( capacity < 10 )
                capacity = 10;

            // We recycle headercollection if possible so as not to take an extra performance hit
            // by having to allocate new arrays. 
            if ( null == this.orderedGroups )
                orderedGroups = new HeadersCollection(capacity);
            else
            {
                orderedGroups.InternalClear();
                orderedGroups.Capacity = capacity;	        
            }

            for( int i = 0; i < this.Groups.Count; i++ )
                orderedGroups.InternalAdd(this.Groups[i].Header);

            if ( 1 < orderedGroups.Count )
            {
                // Sort them according to their Hidden/Position.
                IComparer orderedGroupsComparer = new HeaderComparer();
                orderedGroups.Sort( orderedGroupsComparer );
            }

            SetVisiblePositionsToActual(orderedGroups);

            // Set the orderedGroups to read-only, since it is an array
            // that was allocated for the exact size of the number of groups
            // to improve performance of accessing them.
            //
            this.orderedGroups.SetReadOnly(true);

            DirtyTabOrderedColumns();
        }

        #endregion //InitializeOrderedGroups

        /// <summary>
		/// Returns an array of ordered (according to tab order) HeaderBase objects.
		/// </summary>
        internal HeadersCollection OrderedColumnHeaders
		{
			get
			{
				// Use the count to determine if we're dirty (we only get new headers OR lose them).
				if ( null == this.orderedColumns || this.orderedColumns.Count != this.Columns.Count ||
                    this.orderedColumnsDirty )
					this.InitializeOrderedColumns();

				return this.orderedColumns;
			}
		}

        #endregion // OrderedColumnHeaders
        
        #region OrderedGroupHeaders
        
        /// <summary>
        /// Returns an array of ordered (according to tab order) HeaderBase objects.
        /// </summary>
        internal HeadersCollection OrderedGroupHeaders
        {
            get
            {
                // Use the count to determine if we're dirty (we only get new headers OR lose them).
                if ( null == this.orderedGroups || this.orderedGroups.Count != this.Groups.Count ||
                    this.orderedGroupsDirty )
                    this.InitializeOrderedGroups();

                return this.orderedGroups;
            }
        }

        #endregion // OrderedGroupHeaders

        #region HasOrderedGroups

        internal bool HasOrderedGroups
        {
            get
            {
                if ( null == this.orderedGroups || this.orderedGroups.Count <= 0 )
                    return false;

                return true;
            }
        }

        #endregion // HasOrderedGroups
        
        #region HasGroups

        internal bool HasGroups
        {
            get
            {
                if ( null != this.groups && this.groups.Count > 0 )
                    return true;

                return false;
            }
        }

        #endregion // HasGroups

        #region OrderedHeaders

		/// <summary>
		/// Returns an array of ordered (according to tab order) HeaderBase objects.
		/// </summary>
        internal HeadersCollection OrderedHeaders 
		{
			get
			{
                // When groups are displayed the group headers give the order, otherwise the column
                // headers do.
                if ( this.GroupsDisplayed )
                    return this.OrderedGroupHeaders;
                else
				    return this.OrderedColumnHeaders;
			}
		}

		#endregion // OrderedHeaders

        #region OrderedColsClone

		internal List<HeaderBase> GetOrderedGroupHeadersClone( )
		{
			List<HeaderBase> cols = new List<HeaderBase>( this.OrderedGroupHeaders.Count );
			for ( int i = 0; i < this.OrderedGroupHeaders.Count; i++ )
				cols.Add( this.OrderedGroupHeaders[i] );
			return cols;
		}

		// OrderedColsClone is being used by the header elements. In that place, it should always
		// just be column header elements and not groups. So just return the column header elements.
		// 
        internal List<HeaderBase> OrderedColsClone
        {
            get
            {
                List<HeaderBase> cols = new List<HeaderBase>( this.OrderedColumnHeaders.Count );

				if ( null != cols )
				{
					for ( int i = 0; i < this.OrderedColumnHeaders.Count; i++ )
					{
						ColumnHeader colHeader = this.OrderedColumnHeaders[i] as ColumnHeader;
						if ( null != colHeader )
							cols.Add( colHeader );
					}
				}

				return cols;
            }
        }

        #endregion // OrderedColsClone

		#region GetChildBandCount

		internal int GetChildBandCount( )
		{
			return this.GetChildBandCount( false );
		}

		internal int GetChildBandCount( bool excludeHidden )
		{
			if ( excludeHidden )
			{
				// When counting only visible children, a hidden band or a view without multi-band
				// display has none.
				if ( this.hidden || !this.layout.ViewStyleImpl.IsMultiBandDisplay )
					return 0;
			}
			
			int count = 0;
			BandsCollection sortedBands = this.layout.SortedBands;
			int sortedBandsCount = sortedBands.Count;			
			if ( 1 < sortedBandsCount )
			{
				int index = sortedBands.IndexOf( this );
				if ( 0 <= index )
				{					
					// Only bands after this one in SortedBands are checked, since a child band
					// sorts after its parent; a band missing from the list counts 0.
					for ( int i = 1 + index; i < sortedBandsCount; i++ )
					{
						UltraGridBand hBand = sortedBands[i];
						if ( hBand.ParentBand == this )
						{
							if ( ! excludeHidden || ! hBand.HiddenResolved )
								count++;
						}
					}
				}
			}

			return count;
		}

		#endregion // GetChildBandCount

		#region BindingList

		internal IBindingList BindingList
		{
			get
			{
				return  this.List as IBindingList;
			}
		}

		#endregion BindingList
	
		#region List
		// List which corresponds to this band.

		internal System.Collections.IList List
		{
			get
			{
				// Get the currency manager from the binding manager because only the
				// currency manager contains the List.
				//
				System.Windows.Forms.CurrencyManager cm = this.bindingManager as System.Windows.Forms.CurrencyManager;

				// When a currency manager exists its list wins, and any cached wrapper is dropped
				// so it cannot go stale.
				if ( null != cm )
				{
                    // Clear the cached list since we belong to a currency manager
                    this.cachedList = null;

					return cm.List;
				}

				// For a root data source that only implements IEnumerable<T>, create a List<T>
				// out of it and cache it so we do not need to keep making copies.
				//
				Type memberType = null;
				// Only the root band wraps a data source that implements just IEnumerable<T>. The
				// List<T> copy is made once and cached, so later changes to the source are not
				// seen until the cache is cleared.
				if ( null == this.cachedList && null == this.ParentBand && null != this.Layout && null != this.Layout.Grid )
				{
					object list = this.Layout.Grid.DataSource;
					if ( null != list && DataBindingUtils.ImplementsGenericIEnumerable( list.GetType( ), out memberType ) )
					{
						Type wrapperType = typeof( System.Collections.Generic.List<> ).MakeGenericType( new Type[] { memberType } );

						this.cachedList = Activator.CreateInstance( wrapperType, new object[] { list } ) as IList;
					}
				}

				return this.cachedList;
			}
		}

		#endregion // List
	
		#region GetCurrentParentRows

        internal RowsCollection GetCurrentParentRows(bool initializeIfNeeded)
        {
            return this.GetCurrentParentRows(initializeIfNeeded, false);
        }

        // The dontSyncRows parameter is passed on to the parent band so that getting the current
        // parent row doesn't synchronize the rows.
        //
        internal RowsCollection GetCurrentParentRows(bool initializeIfNeeded, bool dontSyncRows)
		{
			if ( this.ParentBand == null )
			{
				return this.layout.Rows;
			}

			// The parent's current row is looked up with dontSyncRows passed through so the lookup
			// does not trigger row synchronization.
			UltraGridRow parentRow = this.parentBand.GetCurrentRow(false, dontSyncRows);

			if ( parentRow == null || parentRow.ChildBands == null )
				return null;

			// With initializeIfNeeded false, rows that have not been initialized yet are not
			// reported, so the lookup does not force their creation.
			if (!initializeIfNeeded && !parentRow.ChildBands[this].HaveRowsBeenInitialized)
				return null;

			return parentRow.ChildBands[this].TopLevelRows;
		}

		#endregion // GetCurrentParentRows

        #region GetCurrentParentRowsForAddNew

        /// <summary>
        /// Returns the current parent rows collection for new rows being added.
        /// </summary>
        internal RowsCollection GetCurrentParentRowsForAddNew( ) 
        {
			UltraGrid _grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;

			if ( null == _grid || this.IsRootBand )
				return this.GetCurrentParentRows(true);

			UltraGridRow currentRow = this.Layout.ActiveRow;
			if ( null == currentRow )
				return null;

			// If the current row belongs to a descendent band of this band then always get the relative parent
			UltraGridBand currentBand = currentRow.Band;
			if ( null != currentBand )
			{
				// When the active row lies below this band, the new row goes into the rows
				// collection of its ancestor row in this band.
				if ( currentBand.IsTrivialDescendantOf( this ) )
				{
					currentRow = currentRow.GetAncestorRow( this );
					if ( null == currentRow ) return null;

					return currentRow.ParentCollection;
				}
				
				UltraGridBand parentBnd = this.ParentBand;
				
				// Otherwise walk up from the active row until a row of the parent band is found
				// whose child bands include this band.
				while ( null != currentRow )
				{
					if ( currentRow.Band == parentBnd )
					{
                        ChildBandsCollection parentRowChildBands = null;
                        if ( null != ( parentRowChildBands = currentRow.ChildBands ) && 
                             parentRowChildBands.Exists( this ) )
							return parentRowChildBands[this].Rows;
					}

					currentRow = currentRow.ParentRow;
				}
			}

			return null;
		}
        #endregion // GetCurrentParentRowsForAddNew

        #region OnListChanged

        /// <summary>
        /// main method that handles the list changed event of the data list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
			// Dirty the header check box synchronization version so the unchecked header checkboxes synchronize 
			// the checkbox states of their rows
			//
            this.BumpHeaderCheckBoxSynchronizationVersion();


			switch(e.ListChangedType)
			{			
				case ListChangedType.ItemAdded:
				case ListChangedType.ItemDeleted:
					// Adds and deletes are passed on only when the current rows collection already
					// exists, and GetCurrentParentRows(false) does not create rows just to pass on
					// a notification.
					if ( this.IsCurrentRowRowsCollectionCreated( ) )
					{
						// We need to call the RowsCollection's OnListChanged so the uninitialized band gets initialized.
						//
                        RowsCollection rows = this.GetCurrentParentRows( false );

						if ( null != rows )
						{
							rows.OnListChangedHelper( e, true );
						}
					}
					break;
			}
			
			// Changes to the shape of the rows (e.g. added/removed columns and so forth) can
			// result in a change to the order of our tab orders.
			//
			switch(e.ListChangedType)
			{
				case(ListChangedType.PropertyDescriptorAdded):
				case(ListChangedType.PropertyDescriptorDeleted):
				case(ListChangedType.PropertyDescriptorChanged):

					// A PropertyDescriptorChanged with no descriptor on a child band is treated as
					// a reset of the list, which can change the parent band's columns too, so the
					// parent band takes the whole event instead.
					if ( ListChangedType.PropertyDescriptorChanged == e.ListChangedType && null != this.parentColumn && null == e.PropertyDescriptor && null != this.parentBand )
					{
						// Resetting of the list may affect the columns of the parent band as well, not just
						// the child rows of the column, so let the parent band handle it.
						// 
						parentBand.OnListChanged( sender, e );
						return;
					}

					// If a column changes then we need to recalculate all the formulas that refer to that column.
					// That's why we call RemoveReference/AddReferenceToCalcNetwork on the column so its dependents
					// get dirtied.
					// 
					if ( ListChangedType.PropertyDescriptorChanged == e.ListChangedType )
					{
						// For PropertyDescriptorChanged, OldIndex is used as a column index and is
						// checked against the column count before use.
						int index = e.OldIndex;
						if ( index >= 0 && index < this.Columns.Count )
						{
							UltraGridColumn column = this.Columns[index];

							// Only do this when the column's key is not the same as the CalcReference's ElementName.
							// 
							if ( column.FormulaHolder.CalcReference.ElementName != column.Key )
							{
								this.Columns[index].FormulaHolder.RemoveReferenceFromCalcNetwork( );
								this.Columns[index].FormulaHolder.AddReferenceToCalcNetwork( );
							}
						}
					}

					// Call the common column added/changed/removed handler.
					// 
					this.ColumnAddedRemovedChangedHandler( e );
					
					break;

				default:
					break;
			}
		}

		#endregion // OnListChanged
			
		#region AllowAdd
		// If the datalist is fixed size, then don't allow adding.
		// 
		internal bool AllowAdd( System.Collections.IList dataList )
		{
			// An explicit No wins. Then an IBindingList decides through AllowNew, any other list
			// must not be fixed size, and a null list cannot be added to.
			if ( AllowAddNew.No == this.AllowAddNewResolved )
				return false;

			IBindingList dv = dataList as IBindingList;
			if ( null != dv )
				return dv.AllowNew;

			return null != dataList && ! dataList.IsFixedSize;
		}
		#endregion AllowAdd

        #region AllowDelete

		internal bool AllowDelete( out bool canDelete )
		{
			// The return value tells whether canDelete was decided: true when the settings forbid
			// deleting (canDelete stays false) or when a list was found; false when there is no
			// list to ask.
			canDelete = false;

            // First check for the bags and grid's AllowDelete settings.
            // 
            if ( DefaultableBoolean.False == this.AllowDeleteResolved )
			{
                return true;
			}

			// Check to see if the IBindingList list allows removing of rows.
			// 
			if ( null != this.BindingList )
			{
				canDelete = this.BindingList.AllowRemove;
				return true;
			}
			// If the data source doesn't implement IBindingList then just check to see
			// if it's fixed size or not.
			// 
			else if ( null != this.List )
			{
				canDelete = ! this.List.IsFixedSize;
				return true;
			}

            return false;
		}

		internal bool AllowDelete( UltraGridRow row )
		{
			if ( null == row )
				return false;

            RowsCollection rows = row.ParentCollection;

			// Check to see if the IBindingList list allows removing of rows.
			// 
			if ( null != rows )
			{
				if ( null != rows.BindingList )
					return rows.BindingList.AllowRemove;
				// If the data source doesn't implement IBindingList then just check to see
				// if it's fixed size or not.
				// 
				else if ( null != rows.Data_List )
					return ! rows.Data_List.IsFixedSize;
			}

			return false;
		}

        #endregion // AllowDelete

		#region SetGroupByValues
		
		internal void SetGroupByValues( UltraGridGroupByRow parentGroupByRow, UltraGridRow row )
		{
			object value = parentGroupByRow.Value;

			// The row gets the group-by value of each enclosing group-by row, walking up
			// recursively, so a new row falls into the group it was added under.
			row.SetCellValue( parentGroupByRow.Column, value );

			UltraGridGroupByRow parentParentGroupByRow = parentGroupByRow.ParentRow as UltraGridGroupByRow;
			if ( null != parentParentGroupByRow )
			{
				this.SetGroupByValues( parentParentGroupByRow, row );
			}
		}

		#endregion // SetGroupByValues

		#region GetAddNewContext

		private bool GetAddNewContext( out UltraGridGroupByRow groupByRow )
		{
			groupByRow = null;

			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( null != grid )
			{
				// A pending temporary active row is assigned before ActiveRow is read below.
				grid.EnsureTempActiveRowAssigned();
			}

			UltraGridRow currentRow = this.Layout.ActiveRow;

			// With group-by sorting a new row needs a group-by context, so having no active row at
			// all means no add.
			if ( null == currentRow && this.HasGroupBySortColumns )
				return false;

			// No current row available for the root band, so return true for AllowAdd.
			// The control will create one for us.
			//
			if ( null == currentRow && null == this.ParentBand )
				return true;

			// If currentRow is null and this is not the root band, return false so AddNewRows won't be fired.
			//
			if ( null == currentRow )
				return false;

			if ( ! this.HasGroupBySortColumns )
			{
				// Without group-by, an active row in this band, in the parent band, or in a
				// sibling band is enough context to add.
				if ( currentRow.Band == this || 
					currentRow.Band == this.ParentBand ||
					currentRow.Band.ParentBand == this.ParentBand )
					return true;
			}


			UltraGridRow rowInThisBand = currentRow;
			while ( null != rowInThisBand && rowInThisBand.Band != this )
				rowInThisBand = rowInThisBand.ParentRow;

			if ( null == rowInThisBand || rowInThisBand.Band != this )
				return false;

			if ( this.HasGroupBySortColumns )
			{
				if ( rowInThisBand is UltraGridGroupByRow ) 
				{
					UltraGridGroupByRow groupByRowInThisBand = 
						(UltraGridGroupByRow)rowInThisBand;

					int groupByColIndex = this.SortedColumns.IndexOf( groupByRowInThisBand.Column.Key );

					// Only a group-by row of the last group-by level can take new rows directly,
					// since only there does the new row's group come fully determined.
					if ( groupByColIndex != this.SortedColumns.LastGroupByColIndex )
						return false;

					groupByRow = groupByRowInThisBand;
				}
				else
				{
					// A data row under group-by adds into its own parent group-by row, which may
					// be null.
					groupByRow = rowInThisBand.ParentRow as UltraGridGroupByRow;
				}
			}

			return true;
		}

		#endregion // GetAddNewContext
	}
}
