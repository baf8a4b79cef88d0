using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	#region RefRowIterator

    /// <summary>
    /// Iterates over the rows referenced by a calc reference.
    /// </summary>
    internal class RefRowIterator
    {        
        /// <summary>
        /// The band whose rows this level walks; each iterator in the chain covers one band.
        /// </summary>
        private UltraGridBand band;		
		private Infragistics.Win.CalcEngine.RefTuple	tuple;
		/// <summary>
		/// Tuple of the next level down; its scope decides how MoveNext treats this level, even
		/// when no child iterator was made for it.
		/// </summary>
		private Infragistics.Win.CalcEngine.RefTuple	childTuple;
		/// <summary>
		/// Next iterator in the chain, whose rows collection is reset to the child band rows of
		/// each row found here.
		/// </summary>
		private RefRowIterator				child;
        // The rows collection to iterate through.
        //
        private RowsCollection rows;
        /// <summary>
        /// Row this level is positioned on; null before the first MoveNext and after the end.
        /// </summary>
        private UltraGridRow row;
        // If this is used for a deferred recalc, the rows in the row scroll regions are used instead.
        private bool recalcDeferredIterator;

		/// <summary>
		/// Snapshot of the rows in view, built on the first MoveNext of a deferred pass; positions
		/// are found by searching it for the current row.
		/// </summary>
		private List<UltraGridRow> recalcDeferredRowsList;

        // Since this flag is passed to the child enumerator in CreateRowIterator, this has to be a 
        // member variable (instead of a local variable), so that it can be accessed during MoveNext().
        private bool usedInRangeRecalc = false;

        // When this is ListIndex, all calc references must evaluate to the indices from the list
        // for the row. The rows are sorted in that order and the rows being iterated are the ones
        // scrolled into view (including lazily scrolled rows).
        // 
        private FormulaRowIndexSource rowIndexType;

        /// <summary>
        /// Only set for the innermost level under ListIndex; null makes GetNextRow end at once.
        /// </summary>
        private UltraGridRow[] rowsSortedByListIndex;
        private int rowIndexInRowsSortedByListIndex = -1;

        /// <summary>
        /// True until the first MoveNext, and again after Reset, so the first call fetches the
        /// first row instead of the next one.
        /// </summary>
        private bool firstTime = true;

        // Whether the enumeration is for a deferred summary. If it is, then it's better
        // to use the dependency tracking mechanism to build the range of summaries over.
        // 
        private bool isCalcDeferredSummary;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefRowIterator"/> class.
        /// </summary>
        /// <param name="band">Band.</param>
        /// <param name="tuple">Tuple.</param>
        private RefRowIterator( UltraGridBand band, Infragistics.Win.CalcEngine.RefTuple tuple )
        {
            this.band = band;
            this.tuple = tuple;

            // Read once here, so the index source is fixed for the life of the iterator.
            this.rowIndexType = this.band.FormulaRowIndexSourceResolved;
        }

        /// <summary>
        /// Builds a chain with one iterator per band level in the reference and returns its head,
        /// or null when the reference yields no tuples.
        /// </summary>
        internal static RefRowIterator CreateRowIterator( UltraGridLayout layout, Infragistics.Win.CalcEngine.RefParser rp, UltraGridRefBase referenceBeingEnumerated )
        {
            UltraGridBand referenceBeingEnumeratedBand = null;

            SummarySettingsReference summarySettingsReference = referenceBeingEnumerated as SummarySettingsReference;

            // Summary references supply the band used to rewrite group-by column tuples; other
            // references leave it null.
            if ( null != summarySettingsReference )
                referenceBeingEnumeratedBand = summarySettingsReference.Summary.Band;
            else
            {
                NestedSummarySettingsReference nestedSummaryReference = referenceBeingEnumerated as NestedSummarySettingsReference;
                if ( null != nestedSummaryReference )
                    referenceBeingEnumeratedBand = nestedSummaryReference.Summary.Band;
            }

            // Identify whether the referenced column is in a different band than the row.
            //
            bool usedInRangeRecalc = false;

            if (referenceBeingEnumerated is ColumnReference ||
                referenceBeingEnumerated is NestedColumnReference)
            {
                // Get the column for the enumerated reference, and determine
                // if the referenced column is in a different band than the
                // containing row.
                UltraGridColumn column = referenceBeingEnumerated.ColumnContext;

                // Range recalc applies only when rows are indexed by list index, because then the
                // rows must be gathered and sorted rather than walked by position.
                if ( null != column && FormulaRowIndexSource.ListIndex == column.Band.FormulaRowIndexSourceResolved )
                {
                    RowsCollection rows = referenceBeingEnumerated is ColumnReference
                        ? layout.Rows : ((NestedColumnReference)referenceBeingEnumerated).Rows;

                    if ( null != rows )
                    {
                        // A top-level collection, or one from another band, holds rows that are
                        // not all direct children, so the unsorted descendant list is used
                        // instead.
                        if (rows.Band != column.Band || rows.IsTopLevel)
                            usedInRangeRecalc = true;
                    }
                }
            }

			// Transform references to the group-by columns to references to the group-by
			// rows. So for example, when we have the formula SUM( A[SHP.quantity > 5] )
			// where SHP is a group-by column for band A, then we need to transform it to
			// SUM( A[SHP.SHP>5] ) where the second reference SHP is not a group-by column
			// but rather the column we are grouping the rows by.
			//
			List<Infragistics.Win.CalcEngine.RefTuple> refTuples =
				Infragistics.Win.UltraWinGrid.RefUtils.InsertGroupByColumnTuples(
				layout, rp, referenceBeingEnumeratedBand );

			// Nothing to enumerate; callers must handle the null result.
			if ( null == refTuples || 0 == refTuples.Count )
				return null;

			// During a deferred range recalc, we'll actually recalc the summaries if all the
			// ensuing rows are still using the FormulaRowIndexSource.RowIndex setting
			bool mayRecalcDeferred = referenceBeingEnumerated.RecalcDeferred;
			if (mayRecalcDeferred)
			{
				SummarySettingsReference summarySetting = GetSummarySettingsReference(referenceBeingEnumerated);
				// Deferred recalc can only happen when the summary being computed is itself
				// deferred.
				if (summarySetting != null && !summarySetting.RecalcDeferred)
					mayRecalcDeferred = false;
			}

            UltraGridBand band = null;
			Infragistics.Win.CalcEngine.RefTuple prevTuple = null;
            RefRowIterator ret = null;
            RefRowIterator iterator = null;
            bool insertNestedGroupByRows = false;

			bool calcDeferredSummary = false;

			foreach ( Infragistics.Win.CalcEngine.RefTuple tuple in refTuples )
			{
				bool insertChapteredRows = Infragistics.Win.CalcEngine.RefTuple.RefScope.Chapter == tuple.Scope;

				// During a deferred range recalc, we'll actually recalc the summaries if all the
				// ensuing rows are still using the FormulaRowIndexSource.RowIndex setting
				mayRecalcDeferred = mayRecalcDeferred && (
					( tuple.Scope == Infragistics.Win.CalcEngine.RefTuple.RefScope.Any ||
					tuple.Scope == Infragistics.Win.CalcEngine.RefTuple.RefScope.Index) || insertChapteredRows );
				// Only the last tuple counts, since it is reassigned on every pass.
				calcDeferredSummary = mayRecalcDeferred && insertChapteredRows;

				UltraGridColumn bandCol = null != band && Infragistics.Win.CalcEngine.RefTuple.RefScope.Chapter != tuple.Scope ? 
					RefUtils.GetColumn( band, tuple.Name, false ) : null;

				RefRowIterator newIterator = null;

				// A new level starts with the first tuple or at a chaptered column, which leads
				// into a child band.
				if ( null == band || null != bandCol && bandCol.IsChaptered )
				{
					band = RefUtils.GetBand( layout, band, tuple.Name );
					prevTuple = tuple;
					insertNestedGroupByRows = false;

					// When the band is grouped, the group-by tuples that follow create the
					// iterators instead.
					if ( !band.HasGroupBySortColumns )
					{
						newIterator = new RefRowIterator( band, tuple );
						insertNestedGroupByRows = true;
					}
				}
				else if ( !insertNestedGroupByRows )
				{
					// If the referenced column or band is same as the band this iterator
					// has been initialized with, then don't use a child iterator. Else we'll end up 
					// enumerating those children over again.
					//
					if ( Infragistics.Win.CalcEngine.RefTuple.RefScope.Chapter != tuple.Scope &&
						 band.NormalizedCalcReferenceName == tuple.Name )
					{ 
						insertNestedGroupByRows = true;
						newIterator = new RefRowIterator( band, tuple );
					}
					// If a group-by column follows the iterator for a band, then don't create a child
					// iterator for the group-by column because it will re-enumerate all the group-by rows again.
					//
					else if ( null != bandCol && bandCol.IsGroupByColumn )
						newIterator = new RefRowIterator( band, tuple );
					else
					{
						// Set the inner most tuple to be the original tuple so that row criteria
						// does get applied on the last rows collection.
						//
						insertNestedGroupByRows = true;
						// The outer tuple scopes this level and the current one is only a child
						// tuple, so row criteria land on the innermost collection.
						newIterator = new RefRowIterator( band, prevTuple );
						newIterator.childTuple = tuple;
					}
				}
				else
				{
					// if we get here it means the parent rows will have something 
					// chaptered on it so we need to chapter it as well
					iterator.childTuple = tuple;
				}

				if ( null != newIterator )
				{
					if ( null == ret )
						ret = newIterator;

					if ( null != iterator )
					{
						iterator.child = newIterator;
						// The parent reads the child tuple scope to decide whether to keep going
						// after its first row.
						iterator.childTuple = newIterator.tuple;
					}

					iterator = newIterator;
				}
			}

			for ( RefRowIterator it = ret; null != it; it = it.child )
			{
				// Every level gets the same flags, because child iterators read them during
				// MoveNext.
				it.usedInRangeRecalc = usedInRangeRecalc;
				it.recalcDeferredIterator = mayRecalcDeferred;
			}

			// Only the head starts at the top-level rows; child levels get their collection from
			// InitRowsCollection.
			ret.rows = layout.Rows;

			ret.isCalcDeferredSummary = calcDeferredSummary;

			return ret;
		}

        private UltraGridLayout Layout
        {
            get { return this.band.Layout; }
        }

        /// <summary>
        /// Gets the current row.
        /// </summary>
        /// <value>The current row.</value>
        public UltraGridRow Current
        {
            get
            {
                if ( null == this.child )
                    return this.row;

                return this.child.Current;
            }
        }

        /// <summary>
        /// Gets the current rows collection.
        /// </summary>
        /// <value>The current rows collection.</value>
        public RowsCollection CurrentRowsCollection
        {
            get
            {
                if ( null == this.child )
                    return this.rows;

                return this.child.CurrentRowsCollection;
            }
        }

        private UltraGridRow GetFirstRow()
        {
            // With ListIndex the rows are set up sorted by their list index and then the
            // code falls back to RowIndex.
            // 
            FormulaRowIndexSource fris = this.rowIndexType;
            // With ListIndex only the innermost level uses the sorted array; outer levels and
            // group-by rows fall back to RowIndex.
            if ( FormulaRowIndexSource.ListIndex == fris )
            {
                if ( null == this.child )
                {
                    this.rowsSortedByListIndex = null;
                    this.rowIndexInRowsSortedByListIndex = -1;

                    if ( this.usedInRangeRecalc )
                    {
                        // UnSortedActualRows may hold rows from other collections; if even the
                        // first one is not under this.rows, this range has nothing to yield.
                        UltraGridRow firstRow = this.rows.UnSortedActualRows.Count > 0
                            ? this.rows.UnSortedActualRows.GetItem( 0, true ) : null;

                        // If the first row is not in this.rows then don't iterate over its rows.
                        // 
                        if ( null == firstRow || !firstRow.IsDescendantOf( this.rows ) )
                            return null;

                        this.rowsSortedByListIndex = this.rows.UnSortedActualRows.ToArray( true, true );
                    }
                    else if ( !this.rows.IsGroupByRows )
                    {
                        // Sorting is done by list index so formulas see rows in data-source order,
                        // not display order.
                        this.rowsSortedByListIndex = (UltraGridRow[])this.rows.All;
                        Infragistics.Win.Utilities.SortMerge( this.rowsSortedByListIndex, new RowsCollection.ListIndexComparer( ) );
                    }

                    if ( null != this.rowsSortedByListIndex )
                    {
                        if ( this.rowsSortedByListIndex.Length > 0 )
                        {
                            this.rowIndexInRowsSortedByListIndex = 0;
                            return this.rowsSortedByListIndex[ this.rowIndexInRowsSortedByListIndex ];
                        }

                        // An empty array becomes null, so GetNextRow stops at once.
                        this.rowsSortedByListIndex = null;
                        return null;
                    }
                }

                fris = FormulaRowIndexSource.RowIndex;
            }

            return RefUtils.GetRow( this.rows, 0, fris );
        }

        private UltraGridRow GetNextRow()
        {
            FormulaRowIndexSource fris = this.rowIndexType;
            if ( FormulaRowIndexSource.ListIndex == fris )
            {
                // Group-by rows were never put in the sorted array, so they are walked by row
                // index.
                if ( null == this.child && !this.row.IsGroupByRow )
                {
                    this.rowIndexInRowsSortedByListIndex++;
                    if ( null == this.rowsSortedByListIndex || this.rowIndexInRowsSortedByListIndex >= this.rowsSortedByListIndex.Length )
                        return null;

                    return this.rowsSortedByListIndex[ this.rowIndexInRowsSortedByListIndex ];
                }

                fris = FormulaRowIndexSource.RowIndex;
            }

            int index = RefUtils.GetRowCalcIndex( this.row, fris );

            // A negative index means the row has no position under this source, so the walk ends.
            if ( index < 0 ) return null;

            index++;

            UltraGridRow nextRow = RefUtils.GetRow( this.rows, index, fris );

            return nextRow;
        }

        /// <summary>
        /// Tries to advance the iterator to the next element if there is any left
        /// </summary>
        /// <returns>True if there is a next element and the iterator has advanced to 
        /// it. Returns False if reached the end.</returns>
        public bool MoveNext()
        {
            // The child is drained before this level moves on; on the first call the child has no
            // rows collection yet.
            if ( null != this.child && !this.firstTime && this.child.MoveNext( ) )
                return true;

            do
            {
                bool isFirstTime = this.firstTime;
                this.firstTime = false;

                if (this.recalcDeferredIterator)
                {
                    if (isFirstTime)
                    {
						// Get all the rows in the grid's scroll regions, recursively.
						this.recalcDeferredRowsList = 
							this.Layout.GetVisibleRowsFromAllScrollRegions(this.rows, false, false, true);
                    }

                    do
                    {
                        // IndexOf returns -1 for a row not in the list, which gives 0 and restarts
                        // from the first visible row.
                        int nextIndex = null != this.row ? this.recalcDeferredRowsList.IndexOf(this.row) + 1 : 0;

						this.row = nextIndex >= 0 && nextIndex < this.recalcDeferredRowsList.Count ? 
							this.recalcDeferredRowsList[nextIndex] : null;

                        // For an Index scope, rows whose calc index does not equal ScopeIndex are
                        // skipped; other scopes take every row.
                        if ( null == this.row || Infragistics.Win.CalcEngine.RefTuple.RefScope.Index != this.tuple.Scope )
                            break;
                    }
                    while ( this.tuple.ScopeIndex != RefUtils.GetRowCalcIndex( this.row ) );
                }
                else
                {
                    // If there is a child, then just mimic the child's scope where it
                    // enumerates all the items, so that aggregate functions follow the child.

                    Infragistics.Win.CalcEngine.RefTuple.RefScope effectiveTupleScope = this.tuple.Scope;
                    if ( null != this.childTuple )
                    {
                        // An All scope on the child makes this level walk all rows, so aggregates
                        // span every parent.
                        if ( Infragistics.Win.CalcEngine.RefTuple.RefScope.All == this.childTuple.Scope )
                            effectiveTupleScope = Infragistics.Win.CalcEngine.RefTuple.RefScope.All;
                        else if ( Infragistics.Win.CalcEngine.RefTuple.RefScope.Chapter == this.childTuple.Scope && !isFirstTime )
                        {
                            // A chaptered child only needs this level's first row; later calls end
                            // the walk.
                            this.row = null;
                            return false;
                        }
                    }

                    switch ( effectiveTupleScope )
                    {
                        case Infragistics.Win.CalcEngine.RefTuple.RefScope.Any:
                        case Infragistics.Win.CalcEngine.RefTuple.RefScope.All:
                            if ( isFirstTime )
                            {
                                this.row = this.GetFirstRow();

                                // This returns true with a null Current, so a chaptered child can
                                // still be reached with no parent row.
                                if ( null == this.row && null != this.childTuple && Infragistics.Win.CalcEngine.RefTuple.RefScope.Chapter == this.childTuple.Scope )
                                    return true;
                            }
                            else
                                this.row = this.GetNextRow();

                            break;

                        case Infragistics.Win.CalcEngine.RefTuple.RefScope.Identifier:
                            this.row = isFirstTime ? this.GetFirstRow() : this.GetNextRow();

                            Infragistics.Win.CalcEngine.RefParser.NameValuePair[] criteria = null;
                            if (this.row != null)
                            {
                                if (this.row.IsGroupByRow)
                                {
                                    // A group-by row matches on its own column name and the value
                                    // in the tuple, not on parsed name=value pairs.
                                    criteria = new Infragistics.Win.CalcEngine.RefParser.NameValuePair[] {
										new Infragistics.Win.CalcEngine.RefParser.NameValuePair(
										((UltraGridGroupByRow)this.row).Column.FormulaHolder.NormalizedCalcReferenceName, 
										this.tuple.ScopeID)
									};
                                }
                                else
                                {
                                    // Parse the scope criteria.
                                    string error = null;
                                    // The same ScopeID is parsed again for each row that is
                                    // matched.
                                    criteria = Infragistics.Win.CalcEngine.RefParser.ParseNameValuePairs(this.tuple.ScopeID, out error);
                                    if (error != null)
                                        throw new Infragistics.Win.CalcEngine.UltraCalcException(error);
                                }
                            }

                            while (this.row != null && !RefUtils.DoesRowMatchCriteria(this.row, criteria))
                            {
                                this.row = this.GetNextRow();
                            }

                            break;

                        case Infragistics.Win.CalcEngine.RefTuple.RefScope.Index:
                            if (isFirstTime)
                            {
                                this.row = RefUtils.GetRow(rows, this.tuple.ScopeIndex);
                                // Under ListIndex the row found may come from another collection;
                                // it counts only if it belongs to this.rows.
                                if ( FormulaRowIndexSource.ListIndex == this.rowIndexType
                                    && null != this.row && this.rows != this.row.ParentCollection )
                                    this.row = null;
                            }
                            else
                                this.row = null;
                            // An Index scope yields at most one row.
                            break;

                        default:
                            throw new Infragistics.Win.CalcEngine.UltraCalcException(
                                Infragistics.Shared.SR.GetString( "LER_Calc_InvalidReference_InvalidScope", this.tuple.ToString( ) ) );
                    }
                }

                // The child is pointed at this row's rows for its band before it is advanced.
                if (this.row != null && this.child != null)
                    this.child.InitRowsCollection(this.row.ChildBands[this.child.band].Rows);

				// Check if the row is null before calling MoveNext on the child.
            } while( this.row != null && ( this.child != null && !this.child.MoveNext() ) );

            return null != this.row;
        }
		
		/// <summary>
		/// Sets the position prior to the first element.
		/// </summary>
		public void Reset()
		{
            this.row = null;
            this.firstTime = true;
		}

        private void InitRowsCollection( RowsCollection rows )
        { 
            this.rows = rows;
            // A new collection has to start from its first row.
            this.Reset( );
        }

        internal bool IsCalcDeferredSummary
        {
            get { return this.isCalcDeferredSummary; }
        }

        /// <summary>
        /// Returns null for references that are not nested or group-level summaries.
        /// </summary>
        private static SummarySettingsReference GetSummarySettingsReference( UltraGridRefBase subReference )
        {
            NestedSummarySettingsReference r1 = subReference as NestedSummarySettingsReference;

            if ( null != r1 )
                return r1.SummaryReference;

            GroupLevelSummarySettingsReference r2 = subReference as GroupLevelSummarySettingsReference;

            if ( null != r2 )
                return r2.Summary.CalcReference;

            return null;
        }
	}

	#endregion // RefRowIterator
}
