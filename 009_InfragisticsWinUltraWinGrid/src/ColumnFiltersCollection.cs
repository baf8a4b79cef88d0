namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region ColumnFiltersCollection

	/// <summary>
	/// The column filters of a band, or of one rows collection, one <see cref="ColumnFilter"/>
	/// for each column of the band. A filter is made the first time its column is asked for, and
	/// the <see cref="LogicalOperator"/> combines the filters of the columns.
	/// </summary>
	/// <seealso cref="UltraGridBand.ColumnFilters"/>
	public class ColumnFiltersCollection : SubObjectBase
	{
		#region Member Variables

		private UltraGridBand band;
		private Dictionary<UltraGridColumn, ColumnFilter> filters = new Dictionary<UltraGridColumn, ColumnFilter>( );
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates the column filters of the band's columns.
		/// </summary>
		public ColumnFiltersCollection( UltraGridBand band )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
		}

		#endregion Constructor

		#region Band, Count

		/// <summary>
		/// Returns the band whose columns are filtered.
		/// </summary>
		[Browsable( false )]
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns the number of columns of the band, one filter for each.
		/// </summary>
		public int Count
		{
			get { return this.band.Columns.Count; }
		}

		#endregion Band, Count

		#region Indexers

		/// <summary>
		/// Returns the filter of the column, making it when it does not exist yet.
		/// </summary>
		public ColumnFilter this[ UltraGridColumn column ]
		{
			get
			{
				if ( null == column )
					throw new ArgumentNullException( "column" );

				if ( column.Band != this.band )
					throw new ArgumentException( "The column belongs to another band.", "column" );

				ColumnFilter filter;
				if ( !this.filters.TryGetValue( column, out filter ) )
				{
					filter = new ColumnFilter( column );
					filter.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.filters[column] = filter;
				}

				return filter;
			}
		}

		/// <summary>
		/// Returns the filter of the band's column at the index.
		/// </summary>
		public ColumnFilter this[ int index ]
		{
			get { return this[ this.band.Columns[index] ]; }
		}

		/// <summary>
		/// Returns the filter of the band's column with the key.
		/// </summary>
		public ColumnFilter this[ string key ]
		{
			get { return this[ this.band.Columns[key] ]; }
		}

		#endregion Indexers

		#region HasColumnFilter

		/// <summary>
		/// Returns whether the column's filter has been made.
		/// </summary>
		internal bool HasColumnFilter( UltraGridColumn column )
		{
			return null != column && this.filters.ContainsKey( column );
		}

		/// <summary>
		/// Returns whether the filter of the band's column at the index has been made.
		/// </summary>
		internal bool HasColumnFilter( int index )
		{
			return index >= 0 && index < this.Count && this.HasColumnFilter( this.band.Columns[index] );
		}

		#endregion HasColumnFilter

		#region LogicalOperator

		/// <summary>
		/// Returns or sets how the filters of the columns combine: And needs a row to pass all of
		/// them, Or any one.
		/// </summary>
		public FilterLogicalOperator LogicalOperator
		{
			get { return this.logicalOperator; }
			set
			{
				if ( this.logicalOperator != value )
				{
					if ( !Enum.IsDefined( typeof( FilterLogicalOperator ), value ) )
						throw new InvalidEnumArgumentException( "LogicalOperator", (int)value, typeof( FilterLogicalOperator ) );

					this.logicalOperator = value;
					this.NotifyPropChange( PropertyIds.ColumnFilters );
				}
			}
		}

		#endregion LogicalOperator

		#region IsAnyColumnFilterActive

		/// <summary>
		/// Returns whether any column's filter holds a condition.
		/// </summary>
		[Browsable( false )]
		public bool IsAnyColumnFilterActive
		{
			get
			{
				foreach ( ColumnFilter filter in this.filters.Values )
				{
					if ( filter.HasFilterConditions )
						return true;
				}

				return false;
			}
		}

		internal bool InternalShouldSerialize( )
		{
			return this.IsAnyColumnFilterActive || FilterLogicalOperator.And != this.logicalOperator;
		}

		#endregion IsAnyColumnFilterActive

		#region ClearAllFilters

		/// <summary>
		/// Removes the conditions of every column's filter.
		/// </summary>
		public void ClearAllFilters( )
		{
			foreach ( ColumnFilter filter in new List<ColumnFilter>( this.filters.Values ) )
				filter.ClearFilterConditions( );
		}

		#endregion ClearAllFilters

		#region DoesRowPassFilters

		/// <summary>
		/// Returns whether the row passes the filters of the columns.
		/// </summary>
		public bool DoesRowPassFilters( UltraGridRow row )
		{
			return this.DoesRowPassFilters( row, null );
		}

		/// <summary>
		/// Returns whether the row passes the filters of the columns, leaving out the filter of
		/// columnToSkip. Only filters with conditions count; with none the row passes.
		/// </summary>
		internal bool DoesRowPassFilters( UltraGridRow row, UltraGridColumn columnToSkip )
		{
			bool isAnd = FilterLogicalOperator.And == this.logicalOperator;
			bool anyActive = false;

			foreach ( KeyValuePair<UltraGridColumn, ColumnFilter> entry in this.filters )
			{
				if ( entry.Key == columnToSkip || !entry.Value.HasFilterConditions )
					continue;

				anyActive = true;
				bool passes = entry.Value.DoesRowPassFilter( row );

				if ( isAnd && !passes )
					return false;

				if ( !isAnd && passes )
					return true;
			}

			return isAnd || !anyActive;
		}

		#endregion DoesRowPassFilters

		#region InitializeFrom

		/// <summary>
		/// Takes over the operator and the filters of the source, matching its columns to this
		/// band's columns by key.
		/// </summary>
		internal void InitializeFrom( ColumnFiltersCollection source, PropertyCategories propertyCategories )
		{
			if ( null == source || this == source )
				return;

			this.ClearAllFilters( );

			foreach ( KeyValuePair<UltraGridColumn, ColumnFilter> entry in source.filters )
			{
				UltraGridColumn column = entry.Key.Band == this.band
					? entry.Key
					: this.band.Columns.Exists( entry.Key.Key ) ? this.band.Columns[entry.Key.Key] : null;

				if ( null != column && ( entry.Value.HasFilterConditions || this.HasColumnFilter( column ) ) )
					this[column].InitializeFrom( entry.Value );
			}

			this.LogicalOperator = source.logicalOperator;
		}

		#endregion InitializeFrom

		#region Notifications

		/// <summary>
		/// Passes a change of a column's filter on to the listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.ColumnFilters, propChange );
		}

		/// <summary>
		/// Unhooks and disposes the filters.
		/// </summary>
		protected override void OnDispose( )
		{
			foreach ( ColumnFilter filter in this.filters.Values )
			{
				filter.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				filter.Dispose( );
			}

			this.filters.Clear( );

			base.OnDispose( );
		}

		#endregion Notifications
	}

	#endregion ColumnFiltersCollection
}
