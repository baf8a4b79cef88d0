namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.ComponentModel;
	using System.Text;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region ColumnFilter

	/// <summary>
	/// The filter of one column: its <see cref="FilterConditions"/> and the
	/// <see cref="LogicalOperator"/> that combines them. A row passes the filter when it meets
	/// all the conditions (And) or any of them (Or); a filter with no conditions passes every row.
	/// </summary>
	/// <seealso cref="ColumnFiltersCollection"/>
	/// <seealso cref="UltraGridBand.ColumnFilters"/>
	public class ColumnFilter : SubObjectBase
	{
		#region Member Variables

		private UltraGridColumn column;
		private FilterConditionsCollection filterConditions;
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

		// The filter row keeps what the user has typed or picked in a filter cell here until it
		// is applied; the text shown for a filter set from a condition or filter object, and the
		// operator editor's context, are kept here as well.
		internal string displayTextOverride;
		internal object filterRowOperandValue;
		internal object filterRowOperatorValue;
		internal bool filterOperandModifiedSinceLastApply;
		internal bool filterOperatorModifiedSinceLastApply;
		internal object filterRowOperatorEditorContext;

		#endregion Member Variables

		#region Constructor

		internal ColumnFilter( UltraGridColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.column = column;
		}

		#endregion Constructor

		#region Column

		/// <summary>
		/// Returns the column this filter belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		#endregion Column

		#region FilterConditions

		/// <summary>
		/// Returns the conditions of the filter.
		/// </summary>
		public FilterConditionsCollection FilterConditions
		{
			get
			{
				if ( null == this.filterConditions )
				{
					this.filterConditions = new FilterConditionsCollection( this );
					this.filterConditions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.filterConditions;
			}
		}

		/// <summary>
		/// Returns whether the filter holds any condition.
		/// </summary>
		[Browsable( false )]
		public bool HasFilterConditions
		{
			get { return null != this.filterConditions && this.filterConditions.Count > 0; }
		}

		#endregion FilterConditions

		#region LogicalOperator

		/// <summary>
		/// Returns or sets how the conditions combine: And needs all of them, Or any one.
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
					this.NotifyPropChange( PropertyIds.FilterConditions );
				}
			}
		}

		#endregion LogicalOperator

		#region ClearFilterConditions

		/// <summary>
		/// Removes all the conditions, so the filter passes every row.
		/// </summary>
		public void ClearFilterConditions( )
		{
			this.FilterConditions.Clear( );
		}

		#endregion ClearFilterConditions

		#region ClearEditModeInfo

		// Drops the filter row's pending operator and operand, once they are applied or
		// the conditions are cleared.
		internal void ClearEditModeInfo( )
		{
			this.filterRowOperandValue = null;
			this.filterRowOperatorValue = null;
			this.filterOperandModifiedSinceLastApply = false;
			this.filterOperatorModifiedSinceLastApply = false;
		}

		#endregion ClearEditModeInfo

		#region DoesRowPassFilter

		/// <summary>
		/// Returns whether the row passes the filter.
		/// </summary>
		internal bool DoesRowPassFilter( UltraGridRow row )
		{
			if ( !this.HasFilterConditions )
				return true;

			bool isAnd = FilterLogicalOperator.And == this.logicalOperator;

			for ( int i = 0; i < this.filterConditions.Count; i++ )
			{
				bool meets = this.filterConditions[i].MeetsCriteria( row );

				if ( isAnd && !meets )
					return false;

				if ( !isAnd && meets )
					return true;
			}

			return isAnd;
		}

		#endregion DoesRowPassFilter

		#region Clone, InitializeFrom, InternalEquals

		/// <summary>
		/// Returns a copy of the filter: the same column, operator and conditions, not bound to
		/// any collection.
		/// </summary>
		public ColumnFilter Clone( )
		{
			ColumnFilter clone = new ColumnFilter( this.column );
			clone.InitializeFrom( this );
			clone.displayTextOverride = this.displayTextOverride;
			clone.filterRowOperandValue = this.filterRowOperandValue;
			clone.filterRowOperatorValue = this.filterRowOperatorValue;
			clone.filterOperandModifiedSinceLastApply = this.filterOperandModifiedSinceLastApply;
			clone.filterOperatorModifiedSinceLastApply = this.filterOperatorModifiedSinceLastApply;

			return clone;
		}

		/// <summary>
		/// Takes over the operator and the conditions of the source filter.
		/// </summary>
		internal void InitializeFrom( ColumnFilter source )
		{
			if ( null == source || this == source )
				return;

			if ( source.HasFilterConditions )
				this.FilterConditions.InitializeFrom( source.FilterConditions );
			else if ( this.HasFilterConditions )
				this.filterConditions.Clear( );

			this.LogicalOperator = source.logicalOperator;
		}

		/// <summary>
		/// Returns whether the other filter has the same operator and equal conditions in the
		/// same order.
		/// </summary>
		internal bool InternalEquals( ColumnFilter other )
		{
			if ( null == other )
				return false;

			int count = this.HasFilterConditions ? this.filterConditions.Count : 0;
			int otherCount = other.HasFilterConditions ? other.filterConditions.Count : 0;

			if ( count != otherCount )
				return false;

			// With no conditions the operator does not matter: both pass every row.
			if ( 0 == count )
				return true;

			if ( this.logicalOperator != other.logicalOperator )
				return false;

			for ( int i = 0; i < count; i++ )
			{
				if ( !this.filterConditions[i].InternalEquals( other.filterConditions[i] ) )
					return false;
			}

			return true;
		}

		#endregion Clone, InitializeFrom, InternalEquals

		#region ToString

		/// <summary>
		/// Returns the conditions as text, joined by the logical operator.
		/// </summary>
		public override string ToString( )
		{
			StringBuilder sb = new StringBuilder( );

			if ( this.HasFilterConditions )
			{
				for ( int i = 0; i < this.filterConditions.Count; i++ )
				{
					if ( i > 0 )
						sb.Append( ' ' ).Append( this.logicalOperator.ToString( ) ).Append( ' ' );

					this.filterConditions[i].ToString( sb, false );
				}
			}

			return sb.ToString( );
		}

		#endregion ToString

		#region Notifications

		/// <summary>
		/// Passes a change of the conditions on to the listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.FilterConditions, propChange );
		}

		/// <summary>
		/// Unhooks the conditions.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.filterConditions )
			{
				this.filterConditions.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.filterConditions = null;
			}

			base.OnDispose( );
		}

		#endregion Notifications
	}

	#endregion ColumnFilter
}
