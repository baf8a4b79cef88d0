namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region SummarySettings

	/// <summary>
	/// One summary of a band: what it computes (<see cref="SummaryType"/> or a custom
	/// calculator) over which column, and where and how its value is shown. Each rows collection
	/// of the band holds a <see cref="SummaryValue"/> for it.
	/// </summary>
	/// <seealso cref="UltraGridBand.Summaries"/>
	/// <seealso cref="SummaryValue"/>
	public class SummarySettings : KeyedSubObjectBase
	{
		#region Member Variables

		private SummarySettingsCollection parentCollection;
		private SummaryType summaryType;
		private ICustomSummaryCalculator customSummaryCalculator;
		private UltraGridColumn sourceColumn;
		private SummaryPosition summaryPosition;
		private UltraGridColumn summaryPositionColumn;
		private SummaryDisplayAreas summaryDisplayArea = SummaryDisplayAreas.Bottom;
		private string displayFormat;
		private string toolTipText;
		private int lines = 1;
		private bool ignoreNulls;
		private AppearanceHolder appearanceHolder;

		private FormulaHolder formulaHolder;
		private SummarySettingsReference calcReference;

		#endregion Member Variables

		#region Constructor

		internal SummarySettings( SummarySettingsCollection parentCollection, string key, SummaryType summaryType,
			ICustomSummaryCalculator customSummaryCalculator, UltraGridColumn sourceColumn,
			SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn ) : base( key )
		{
			if ( null == parentCollection )
				throw new ArgumentNullException( "parentCollection" );

			if ( !Enum.IsDefined( typeof( SummaryType ), summaryType ) )
				throw new InvalidEnumArgumentException( "summaryType", (int)summaryType, typeof( SummaryType ) );

			if ( !Enum.IsDefined( typeof( SummaryPosition ), summaryPosition ) )
				throw new InvalidEnumArgumentException( "summaryPosition", (int)summaryPosition, typeof( SummaryPosition ) );

			this.parentCollection = parentCollection;
			this.summaryType = summaryType;
			this.customSummaryCalculator = customSummaryCalculator;
			this.sourceColumn = sourceColumn;
			this.summaryPosition = summaryPosition;
			this.summaryPositionColumn = summaryPositionColumn;
		}

		#endregion Constructor

		#region Band, Layout

		/// <summary>
		/// Returns the band the summary belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraGridBand Band
		{
			get { return this.parentCollection.Band; }
		}

		/// <summary>
		/// Returns the layout of the band.
		/// </summary>
		[Browsable( false )]
		public UltraGridLayout Layout
		{
			get { return null != this.Band ? this.Band.Layout : null; }
		}

		internal SummarySettingsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		#endregion Band, Layout

		#region SummaryType, CustomSummaryCalculator, SourceColumn

		/// <summary>
		/// Returns or sets what the summary computes over the source column.
		/// </summary>
		public SummaryType SummaryType
		{
			get { return this.summaryType; }
			set
			{
				if ( this.summaryType != value )
				{
					if ( !Enum.IsDefined( typeof( SummaryType ), value ) )
						throw new InvalidEnumArgumentException( "SummaryType", (int)value, typeof( SummaryType ) );

					this.summaryType = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		/// <summary>
		/// Returns or sets a calculator that computes the summary in place of the
		/// <see cref="SummaryType"/>'s own.
		/// </summary>
		[Browsable( false )]
		public ICustomSummaryCalculator CustomSummaryCalculator
		{
			get { return this.customSummaryCalculator; }
			set
			{
				if ( this.customSummaryCalculator != value )
				{
					this.customSummaryCalculator = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		/// <summary>
		/// Returns or sets the column whose values are summarized.
		/// </summary>
		public UltraGridColumn SourceColumn
		{
			get { return this.sourceColumn; }
			set
			{
				if ( this.sourceColumn != value )
				{
					this.sourceColumn = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		#endregion SummaryType, CustomSummaryCalculator, SourceColumn

		#region SummaryPosition, SummaryPositionColumn

		/// <summary>
		/// Returns or sets where the value is shown: left, centered or right in the footer, or
		/// under the <see cref="SummaryPositionColumn"/>.
		/// </summary>
		public SummaryPosition SummaryPosition
		{
			get { return this.summaryPosition; }
			set
			{
				if ( this.summaryPosition != value )
				{
					if ( !Enum.IsDefined( typeof( SummaryPosition ), value ) )
						throw new InvalidEnumArgumentException( "SummaryPosition", (int)value, typeof( SummaryPosition ) );

					this.summaryPosition = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		/// <summary>
		/// Returns or sets the column under which the value is shown when the position is
		/// UseSummaryPositionColumn.
		/// </summary>
		public UltraGridColumn SummaryPositionColumn
		{
			get { return this.summaryPositionColumn; }
			set
			{
				if ( this.summaryPositionColumn != value )
				{
					this.summaryPositionColumn = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		/// <summary>
		/// The column the value is shown under: the position column, else the source column.
		/// </summary>
		internal UltraGridColumn SummaryPositionColumnResolved
		{
			get { return null != this.summaryPositionColumn ? this.summaryPositionColumn : this.sourceColumn; }
		}

		// Summaries shown under a column are laid out with the columns; the others are
		// free-form, left, centered or right in the footer.
		internal bool IsFixed
		{
			get { return SummaryPosition.UseSummaryPositionColumn == this.summaryPosition && null != this.SummaryPositionColumnResolved; }
		}

		#endregion SummaryPosition, SummaryPositionColumn

		#region SummaryDisplayArea

		/// <summary>
		/// Returns or sets the footers the summary is shown in.
		/// </summary>
		public SummaryDisplayAreas SummaryDisplayArea
		{
			get { return this.summaryDisplayArea; }
			set
			{
				if ( this.summaryDisplayArea != value )
				{
					this.summaryDisplayArea = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		// Returns whether the summary shows in the footer or group-by row the context stands for.
		internal bool IsVisibleIn( SummaryDisplayAreaContext context )
		{
			if ( null == context )
				return true;

			if ( context.IsGroupByRowSummaries )
				return 0 != ( this.summaryDisplayArea & SummaryDisplayAreas.InGroupByRows );

			return 0 != ( this.summaryDisplayArea & context.DisplayArea );
		}

		#endregion SummaryDisplayArea

		#region DisplayFormat, ToolTipText, Lines, IgnoreNulls

		/// <summary>
		/// Returns or sets the format of the shown text, with {0} standing for the value. Without
		/// one, the text is the summary type followed by the value.
		/// </summary>
		public string DisplayFormat
		{
			get { return this.displayFormat; }
			set
			{
				if ( this.displayFormat != value )
				{
					this.displayFormat = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		/// <summary>
		/// Returns or sets the tooltip of the shown value.
		/// </summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				if ( this.toolTipText != value )
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Returns or sets how many lines of text the value is given.
		/// </summary>
		public int Lines
		{
			get { return this.lines; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "Lines" );

				if ( this.lines != value )
				{
					this.lines = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether empty cells are left out of counts, averages and minimums.
		/// </summary>
		public bool IgnoreNulls
		{
			get { return this.ignoreNulls; }
			set
			{
				if ( this.ignoreNulls != value )
				{
					this.ignoreNulls = value;
					this.NotifyPropChange( PropertyIds.Summaries );
				}
			}
		}

		#endregion DisplayFormat, ToolTipText, Lines, IgnoreNulls

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of the shown value.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.appearanceHolder.Collection = this.Layout.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance )
					return;

				AppearanceBase temp = this.Appearance;
				this.appearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns whether an appearance has been made.
		/// </summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		#endregion Appearance

		#region Calculation

		// The calculator of the summary: the custom one when set, else the one of the type.
		private ICustomSummaryCalculator GetCalculator( )
		{
			if ( null != this.customSummaryCalculator )
				return this.customSummaryCalculator;

			switch ( this.summaryType )
			{
				case SummaryType.Average:
					return new AverageSummaryCalculator( );
				case SummaryType.Minimum:
					return new MinimumSummaryCalculator( );
				case SummaryType.Maximum:
					return new MaximumSummaryCalculator( );
				case SummaryType.Count:
					return new CountSummaryCalculator( );
				default:
					return new SumSummaryCalculator( );
			}
		}

		/// <summary>
		/// Computes the summary over the rows: the data rows of the collection, those under its
		/// group-by rows included, leaving out rows that are hidden or filtered out and the
		/// special rows (filter, summary and add rows).
		/// </summary>
		internal object Calculate( RowsCollection rows )
		{
			ICustomSummaryCalculator calculator = this.GetCalculator( );

			calculator.BeginCustomSummary( this, rows );
			this.Aggregate( calculator, rows );

			return calculator.EndCustomSummary( this, rows );
		}

		private void Aggregate( ICustomSummaryCalculator calculator, RowsCollection rows )
		{
			if ( null == rows )
				return;

			foreach ( UltraGridRow row in rows )
			{
				if ( row.Hidden || row.IsFilteredOut )
					continue;

				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				if ( null != groupByRow )
					this.Aggregate( calculator, groupByRow.Rows );
				else if ( row.IsDataRow )
					calculator.AggregateCustomSummary( this, row );
			}
		}

		#endregion Calculation

		#region Calc manager

		// Summaries of a band that uses an external summary calculator take their values from
		// outside and compile no formula.
		internal bool IsExternal
		{
			get { return null != this.Band && DefaultableBoolean.True == this.Band.UseExternalSummaryCalculatorResolved; }
		}

		internal bool HasFormulaHolder
		{
			get { return null != this.formulaHolder; }
		}

		internal FormulaHolder FormulaHolder
		{
			get
			{
				if ( null == this.formulaHolder )
					this.formulaHolder = new FormulaHolder( this );

				return this.formulaHolder;
			}
		}

		/// <summary>
		/// The summary's reference in the calc network.
		/// </summary>
		internal SummarySettingsReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
					this.calcReference = new SummarySettingsReference( this );

				return this.calcReference;
			}
		}

		#endregion Calc manager

		#region Notifications

		/// <summary>
		/// Passes a change of the appearance on to the listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		/// <summary>
		/// Unhooks the appearance.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}

			base.OnDispose( );
		}

		#endregion Notifications
	}

	#endregion SummarySettings
}
