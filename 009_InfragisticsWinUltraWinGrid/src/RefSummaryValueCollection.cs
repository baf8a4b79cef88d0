/*
 * Supplies the calc engine with the summary value references that a summary formula's reference
 * ranges over. The collection keeps the summary settings, the parsed scope reference and the
 * reference being enumerated, and each GetEnumerator call builds a new enumerator from them. That
 * enumerator works in one of two modes. Normally it drives a RefRowIterator and returns the
 * summary value reference of the iterator's current rows collection. When the iterator reports a
 * deferred summary, it instead steps through a list of matching SummaryValue objects taken from
 * the rows collections currently in view.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	#region RefSummaryValueCollection
    /// <summary>
    /// RefSummaryValueCollection is an enumerable that enumerates SummaryValues.
    /// </summary>
    internal class RefSummaryValueCollection : 
        Infragistics.Win.CalcEngine.IUltraCalcReferenceCollection, System.Collections.IEnumerable
    {
        #region Member Variables

        private SummarySettings summarySettings;
        /// <summary>
        /// Parsed reference passed to RefRowIterator.CreateRowIterator as the set of rows to walk.
        /// </summary>
        private Infragistics.Win.CalcEngine.RefParser scopeRP;

        private Infragistics.Win.UltraWinGrid.UltraGridRefBase referenceBeingEnumerated;

        #endregion // Member Variables
        
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="referenceBeingEnumerated"></param>
        /// <param name="summarySettings"></param>
        /// <param name="scopeRP"></param>
        public RefSummaryValueCollection(Infragistics.Win.UltraWinGrid.UltraGridRefBase referenceBeingEnumerated, SummarySettings summarySettings,
			Infragistics.Win.CalcEngine.RefParser scopeRP )
        {
            // Only summarySettings is checked here because the enumerator always reads its Layout
            // and passes it to RefUtils.GetSummaryValueReference.
            if ( null == summarySettings )
                throw new ArgumentNullException("summarySettings");

            this.summarySettings = summarySettings;
            this.referenceBeingEnumerated = referenceBeingEnumerated;
            this.scopeRP = scopeRP;
        }

        #endregion //Constructor

        #region RefSummaryValueCollectionEnumerator Class

        /// <summary>
        /// Enumerator returned by the above RefSummaryValueCollection class.
        /// </summary>
        private class RefSummaryValueCollectionEnumerator : IEnumerator
        {
            #region Member Variables

            private RefSummaryValueCollection collection;

            private RefRowIterator rowIterator;
            /// <summary>
            /// Position in summaryValues for deferred mode; -1 means before the first element. It
            /// is ignored when rows are walked through rowIterator.
            /// </summary>
            private int index=-1;

            private bool isCalcDeferredSummary;
            private List<SummaryValue> summaryValues;

            #endregion // Member Variables

            #region Constructor

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="collection"></param>
            internal RefSummaryValueCollectionEnumerator(RefSummaryValueCollection collection)
            {
                this.collection = collection;
                UltraGridLayout layout = collection.summarySettings.Layout;
				
                UltraGridRefBase referenceBeingEnumerated = collection.referenceBeingEnumerated;

                // The iterator is built once per enumerator, so each GetEnumerator call starts a
                // fresh walk over the rows.
                this.rowIterator = RefRowIterator.CreateRowIterator( layout, 
                    collection.scopeRP, referenceBeingEnumerated );

                // The IsCalcDeferredSummary property of the RefRowIterator returns whether
                // we should use the dependency tracking mechanism or not.
                this.isCalcDeferredSummary = null != collection.referenceBeingEnumerated
                    && rowIterator.IsCalcDeferredSummary;

                // For deferred summaries, collect the matching summary values of the
                // rows collections in view.
				// 
				if ( this.isCalcDeferredSummary )
					this.summaryValues = GetAllMatchingSummaryValues( layout.Grid, referenceBeingEnumerated );
            }

			/// <summary>
			/// Collects distinct rows collections with a HashSet, so two visible rows under the
			/// same parent add that collection only once. It then keeps each summary value that has
			/// a CalcReference contained in the enumerated reference, and the list Contains check
			/// stops the same value from being added twice.
			/// </summary>
			internal static List<SummaryValue> GetAllMatchingSummaryValues(
				Infragistics.Win.UltraWinGrid.UltraGridBase grid, UltraGridRefBase referenceBeingEnumerated )
			{
				HashSet<RowsCollection> allRowsCollection = new HashSet<RowsCollection>( );

				// Get the rows collections of all visible rows, and for group-by rows
				// also their child rows.
				// 
				foreach ( RowScrollRegion rsr in grid.DisplayLayout.RowScrollRegions )
				{
					foreach ( VisibleRow vr in rsr.VisibleRows )
					{
						UltraGridRow row = vr.Row;
						allRowsCollection.Add( row.ParentCollection );

						UltraGridGroupByRow gbr = row as UltraGridGroupByRow;
						// A group-by row's own child collection is added too, so its summaries
						// count even when none of its children are visible.
						if ( null != gbr )
							allRowsCollection.Add( gbr.Rows );
					}
				}

				List<SummaryValue> tmpSummaryValues = new List<SummaryValue>( );
				foreach ( RowsCollection rows in allRowsCollection )
				{
					foreach ( SummaryValue sv in rows.SummaryValues )
					{
						if ( null != sv.CalcReference
							 && referenceBeingEnumerated.ContainsReference( sv.CalcReference )
							 && ! tmpSummaryValues.Contains( sv ) )
							tmpSummaryValues.Add( sv );
					}
				}

				return tmpSummaryValues;
			}

            #endregion // Constructor

            #region IEnumerator Interface Implementation

            /// <summary>
            /// Gets the current SummaryValue.
            /// </summary>
            public object Current
            {
                get 
                {
					// CurrentRowsCollection follows the iterator's child chain down to the
					// innermost collection. Because the result depends only on that collection,
					// consecutive rows in the same collection yield the same reference.
					if ( this.isCalcDeferredSummary )
						return this.summaryValues[ this.index ].CalcReference;

                    Infragistics.Win.CalcEngine.IUltraCalcReference reference = RefUtils.GetSummaryValueReference(this.rowIterator.CurrentRowsCollection, this.collection.summarySettings);
                    return reference; 
                }
            }

            /// <summary>
            /// Moves to the next row.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                if ( this.isCalcDeferredSummary )
                {
                    // With two summary values, successive calls return true (index 0), true (index
                    // 1), then false (index 2).
                    if ( -1 == this.index )
                    {
                        if ( this.summaryValues.Count > 0 )
                        {
                            this.index = 0;
                            return true;
                        }

                        return false;
                    }

                    this.index++;
                    return this.summaryValues.Count > this.index;
                }

				// Each step of the row iterator is one element, so the number of elements equals
				// the number of rows visited, not the number of distinct collections.
				return rowIterator.MoveNext();

            }

            /// <summary>
            /// Resets the enumerator.
            /// </summary>
            public void Reset()
            {
				// Only the index is rewound; summaryValues is not rebuilt, so a reset replays the
				// list captured when the enumerator was constructed.
				if ( this.isCalcDeferredSummary )
				{
					this.index = -1;
					return;
				}

				rowIterator.Reset();
            }

            #endregion IEnumerator Interface Implementation
        }
        #endregion //RefSummaryValueCollectionEnumerator Class
		
        #region IUltraCalcReferenceCollection Members

        public System.Collections.IEnumerator GetEnumerator()
        {
			// A new enumerator runs CreateRowIterator again and, in deferred mode, recollects the
			// visible summary values, so the results reflect the grid's current state.
			return new RefSummaryValueCollectionEnumerator(this);
        }

        /// <summary>
        /// The number of summary values the enumerator walks through.
        /// </summary>
        public int Count
        {
            get
            {
                // Counts by walking a complete new enumerator, so the cost grows with the rows
                // visited and the result matches what a caller's own enumeration would see at that
                // moment.
                int count = 0;
                IEnumerator e = this.GetEnumerator();
                while ( e.MoveNext() )
                    count++;

                return count;
            }
        }

		#endregion //IUltraCalcReferenceCollection Members
    }


	#endregion // RefSummaryValueCollection
}
