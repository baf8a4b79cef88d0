using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The UltraGridChildBand class represents a child band in the grid.
	/// </summary>
	/// <remarks>
	/// <para class="body">You may want to create aliases to this type:</para>
	/// <para class="jump"><seealso href="SPG_UltraGridDataBindingMDTables">Binding Child Bands</seealso></para>
	/// <code>
	/// using CHILDBAND = Infragistics.Win.UltraWinGrid.UltraGridChildBand;
	/// </code>
	/// </remarks>
	/// <see cref="ChildBandsCollection"/>
	/// <seealso cref="UltraGridRow.ChildBands"/>
	/// <seealso cref="UltraGridBand.ChildBands"/>
	public class UltraGridChildBand : KeyedSubObjectBase
	{
		#region Constructor

		internal UltraGridChildBand(ChildBandsCollection parentCollection, UltraGridBand band)
		{
			
			if ( null == parentCollection )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_43") );

			if ( null == band )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_44") );

			this.parentCollection = parentCollection;
			this.band = band;
		}

		#endregion //Constructor

		#region Properties

		#region Public Properties

		/// <summary>
		/// Returns a reference to the child band object. [Read Only]
		/// </summary>
		/// <value>
		/// <para class="body">Returns a reference to the child band object.</para>
		/// <para class="nonbody">A reference to the child band object.</para>
		/// </value>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns the parent row of this. [Read Only]
		/// </summary>
		/// <value>
		/// <para class="body">Returns the parent row of this.</para>
		/// <para class="nonbody">The parent row of this.</para>
		/// </value>
		public UltraGridRow ParentRow
		{
			get
			{
				return this.parentCollection.ParentRow;
			}
		}

		/// <summary>
		/// Returns the index of the child band. [Read Only]
		/// </summary>
		/// <value>
		/// <para class="body">Returns the index of the child band.</para>
		/// <para class="nonbody">The index of the child band.</para>
		/// </value>
		/// <remarks>
		/// <para class="body">The index of the child band is the position it appears in the <see cref="ChildBandsCollection"/> of the parent row of the current band. The order is arbitrary but fixed and can't be changed. </para>
		/// </remarks>
		public int Index
		{
			get
			{
				return this.parentCollection.IndexOf(this);
			}
		}

		/// <summary>
		/// Determines whether the child band is expanded.
		/// </summary>
		/// <value>
		/// <para class="body">True to expand the child band; false to collapse it.</para>
		/// <para class="nonbody">True to expand the child band; false to collapse it.</para>
		/// </value>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				// Expanding or collapsing needs an UltraGrid to raise the Before and After events;
				// otherwise NotSupportedException is thrown even if the value would not change.
				UltraGrid grid = this.GetGrid() as UltraGrid;

				if ( null == grid )
					throw new NotSupportedException(SR.GetString("LE_NotSupportedException_230"));

				if (this.expanded != value)
				{
					CancelableChildBandEventArgs cancelArgs = new CancelableChildBandEventArgs(this);

					if (value)
						grid.FireEvent(GridEventIds.BeforeChildBandExpanded, cancelArgs);
					else
						grid.FireEvent(GridEventIds.BeforeChildBandCollapsed, cancelArgs);

					// A canceled Before event leaves the state untouched and raises no After
					// event.
					if (cancelArgs.Cancel == true)
						return;

					// set the new value
					this.expanded = value;

					// Scroll counts and layout versions are dirtied before the property change
					// notice and the After event, so handlers already see the new layout.
					this.DirtyExpandedState();

					this.NotifyPropChange(PropertyIds.ChildBandExpanded);

					ChildBandEventArgs eventArgs = new ChildBandEventArgs(this);

					if (value)
						grid.FireEvent(GridEventIds.AfterChildBandExpanded, eventArgs);
					else
						grid.FireEvent(GridEventIds.AfterChildBandCollapsed, eventArgs);
				}
			}
		}

		private void DirtyExpandedState()
		{	
			UltraGridRow row = this.ParentRow;

			RowsCollection rows = this.Rows;

			// Only a rows collection that already exists is updated; reading Rows here creates it
			// if needed.
			if ( rows != null && null != rows.SparseArray )
			{
				rows.SparseArray.DirtyScrollCount();
				rows.MaintainScrollPositionHelper();
			}

			UltraGridBand band = this.Band;
			UltraGridLayout layout = band != null ? band.Layout : null;

			if ( layout != null )
			{
				layout.BumpGrandVerifyVersion();
				layout.BumpCellChildElementsCacheVersion();
			}
		}

		private UltraGridBase GetGrid()
		{
			if ( null == this.band )
				return null;

			UltraGridLayout layout = this.band.Layout;

			if ( null == layout )
				return null;

			return layout.Grid;
		}

		private ViewStyleBase GetViewStyle()
		{
			UltraGridBand band = this.band;

			if ( null == band )
				return null;

			UltraGridLayout layout = band.Layout;

			if ( null == layout )
				return null;

			return layout.ViewStyleImpl;
		}
		
		#endregion //Public Properties

		#region Internal/Private

		private UltraGridBand band;

		private RowsCollection rows;

		private ChildBandsCollection parentCollection;

		private bool expanded = true;

		internal bool CollapsedResolved
		{
			get
			{
				return !this.ExpandedResolved;
			}
		}

		internal bool ExpandedResolved
		{
			get
			{
				// A collapsed child band whose rows are group-by rows is still treated as
				// expanded.
				if ( !this.expanded && this.Rows.IsGroupByRows )
					return true;

				return this.expanded;
			}
		}

		#endregion // Internal/Private

		#endregion // Properties
	
		#region HaveRowsBeenInitialized
		internal bool HaveRowsBeenInitialized
		{
			get
			{
				if (this.rows != null)
					return true;

				return false;
			}
		}
		#endregion HaveRowsBeenInitialized

		#region HasRowsBeenAllocated
		internal bool HasRowsBeenAllocated
		{
			get
			{
				if (this.rows != null)
					return true;

				return false;
			}
		}
		#endregion //HasRowsBeenAllocated

		#region TopLevelRows

		internal RowsCollection TopLevelRows
		{
			get
			{
				return this.Rows.TopLevelRowsCollection;
			}
		}

		#endregion TopLevelRows

		#region IsGroupByChildBand
		internal bool IsGroupByChildBand
		{
			get
			{
				// A GroupByRow will have child bands, which are actually 
				// regular rows bands.
				// Need to check whether we're dealing with a GroupByChildBand
				//
				if (this.Band.HasGroupBySortColumns)
				{
					// If the parent row's band does not match the band
					// of this child band, we have to be dealing with a
					// GroupByRow.
					if (this.Band != this.ParentRow.Band)
						return this.Band.HasGroupBySortColumns;

					if (this.ParentRow is UltraGridGroupByRow)
					{
						// Otherwise, we have a GroupByRow, see if the sort columns
						// of the band of the parent GroupByRow contain another column
						UltraGridGroupByRow parentGroupByRow = (UltraGridGroupByRow)this.ParentRow;

						int i = parentGroupByRow.Band.SortedColumns.IndexOf(parentGroupByRow.Column);

						if (i >= 0)
						{
							UltraGridColumn column = null;

							// Nested grouping exists only when the sort column right after the
							// parent's group-by column is also a group-by column.
							if (i + 1 < parentGroupByRow.Band.SortedColumns.Count)
								column = parentGroupByRow.Band.SortedColumns[i + 1];

							if (column != null && column.IsGroupByColumn)
								return true;
						}
					}
				}

				return false;
			}
		}
		#endregion // IsGroupByChildBand

		#region Rows

		/// <summary>
		/// Returns the RowsCollection associated with this child band.
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				if (rows == null)
				{
					// Rows are made on first access and then fire InitializeRowsCollection once;
					// later reads reuse that instance until disposal.
					rows = new RowsCollection(this.band, this.ParentRow);

					// Mark the rows dirty and fire InitializeRowsCollection.
					// 
					rows.DirtyRows();
					rows.FireInitializeRowsCollection();
				}

				return rows;
			}
		}

		#endregion Rows

		#region Key

		/// <summary>
		/// Returns the band key for this UltraGridChildBand object. [Read Only]
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key
		{
			get 
			{
				return this.band.Key;
			}
			set
			{
				throw new NotSupportedException( SR.GetString("LER_NotSupportedException_345") );
			}
		}

		#endregion // Key

		#region AccessibilityFragment
		internal AccessibleObject CardLabelsAccessibilityObject
		{
			get
			{
				if (this.Band.HiddenResolved)
					return null;

				// The labels accessible object exists only for card view with merged labels, and
				// is cached once created.
				if (this.Band.CardView == true && this.Band.CardSettings.StyleResolved == CardStyle.MergedLabels)
				{
					if (this.cardLabelsAccessibilityObject == null)
					{
						this.cardLabelsAccessibilityObject = this.band.Layout.Grid.CreateAccessibilityInstance(new HeadersCollection.HeadersAccessibleObject(this));
					}

					return this.cardLabelsAccessibilityObject;
				}
				else
					return null;
			}
		}

		internal AccessibleObject CardScrollbarAccessibilityObject
		{
			get
			{
				if (this.ParentRow.IsExpanded == true && this.Band.CardView == true)
				{
					RowColRegionIntersectionUIElement intersect = this.Band.Layout.UIElementInternal.GetDescendant(
						typeof(RowColRegionIntersectionUIElement), new object[] { this.Band.Layout.ActiveRowScrollRegion,
						this.Band.Layout.ActiveColScrollRegion }) as RowColRegionIntersectionUIElement;

					if (intersect != null)
					{
						foreach(UIElement child in intersect.ChildElements)
						{
							CardAreaUIElement cardArea = child as CardAreaUIElement;

							if (cardArea != null && 
								cardArea.Band == this.Band && 
								cardArea.Rows.ParentRow == this.ParentRow)
							{
								return cardArea.ScrollbarAccessibilityObject;
							}
						}
					}
				}

				return null;
			}
		}

		internal AccessibleObject RowsCollectionAccessibilityObject
		{
			get
			{
				if (this.Band.HiddenResolved)
					return null;

				if (this.rowsCollectionAccessibilityObject == null)
				{
					this.rowsCollectionAccessibilityObject = this.band.Layout.Grid.CreateAccessibilityInstance(this.Rows);
				}

				return this.rowsCollectionAccessibilityObject;
			}
		}

		internal AccessibleObject GetAccessibleChild(int index)
		{
			if (this.ParentRow.IsExpanded == false)
				return null;

			// Accessible children are ordered as card labels, then rows, then card scrollbar, and
			// each one present uses up one index.
			if (this.CardLabelsAccessibilityObject != null)
			{
				if (index == 0)
					return this.CardLabelsAccessibilityObject;
				else
					index--;
			}
			
			if (this.RowsCollectionAccessibilityObject != null)
			{
				if (index == 0)
					return this.RowsCollectionAccessibilityObject;
				else
					index--;
			}
			
			AccessibleObject cardScrollbarObject = this.CardScrollbarAccessibilityObject;

			if (cardScrollbarObject != null)
			{
				if (index == 0)
					return cardScrollbarObject;
				else
					index--;
			}

			return null;
		}

		internal int GetAccessibleChildCount()
		{
			if (this.ParentRow.IsExpanded == false)
				return 0;

			// The rows object is always counted, even though RowsCollectionAccessibilityObject
			// returns null for a hidden band.
			int count = 1; /* orig rows object */

			if (this.CardLabelsAccessibilityObject != null)
				++count;
			
			if (this.CardScrollbarAccessibilityObject != null)
				++count;

			return count;
		}
		#endregion //AccessibilityFragment

		#region OnDispose
		/// <summary>
		/// Frees resources used by the band.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.rows != null)
				this.rows.Dispose();

			this.rows = null;

			base.OnDispose();
		}
		#endregion // OnDispose

		#region Member Variables

		private AccessibleObject cardLabelsAccessibilityObject;
		private AccessibleObject rowsCollectionAccessibilityObject;
	
		#endregion // Member Variables
	}
}
