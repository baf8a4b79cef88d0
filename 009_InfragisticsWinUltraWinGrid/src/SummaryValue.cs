namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region SummaryValue

	/// <summary>
	/// The value of one summary over one rows collection: a <see cref="SummarySettings"/> of the
	/// band computed over the rows it is shown for.
	/// </summary>
	/// <seealso cref="SummaryValuesCollection"/>
	public class SummaryValue : SubObjectBase
	{
		#region Member Variables

		private SummaryValuesCollection parentCollection;
		private SummarySettings summarySettings;
		private SummaryValueReference calcReference;

		#endregion Member Variables

		#region Constructor

		internal SummaryValue( SummaryValuesCollection parentCollection, SummarySettings summarySettings )
		{
			if ( null == parentCollection )
				throw new ArgumentNullException( "parentCollection" );

			if ( null == summarySettings )
				throw new ArgumentNullException( "summarySettings" );

			this.parentCollection = parentCollection;
			this.summarySettings = summarySettings;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the summary this is the value of.
		/// </summary>
		public SummarySettings SummarySettings
		{
			get { return this.summarySettings; }
		}

		/// <summary>
		/// Returns the rows the summary is computed over.
		/// </summary>
		[Browsable( false )]
		public RowsCollection ParentRows
		{
			get { return this.parentCollection.Rows; }
		}

		/// <summary>
		/// Returns the band of the summary.
		/// </summary>
		[Browsable( false )]
		public UltraGridBand Band
		{
			get { return this.summarySettings.Band; }
		}

		internal UltraGridLayout Layout
		{
			get { return this.summarySettings.Layout; }
		}

		internal UltraGridBase Grid
		{
			get { return null != this.Layout ? this.Layout.Grid : null; }
		}

		/// <summary>
		/// Returns the value of the summary over the rows, computed when it is read.
		/// </summary>
		public object Value
		{
			get { return this.summarySettings.Calculate( this.ParentRows ); }
		}

		/// <summary>
		/// Returns the text shown: the value in the summary's display format, else the summary
		/// type followed by the value formatted as the source column formats its cells.
		/// </summary>
		public string SummaryText
		{
			get
			{
				object value = this.Value;
				UltraGridColumn column = this.summarySettings.SourceColumn;
				IFormatProvider provider = null != column && null != column.FormatInfo ? column.FormatInfo : CultureInfo.CurrentCulture;

				string format = this.summarySettings.DisplayFormat;
				if ( !string.IsNullOrEmpty( format ) )
					return string.Format( provider, format, value );

				string text;
				IFormattable formattable = value as IFormattable;
				if ( null != formattable && null != column && !string.IsNullOrEmpty( column.Format ) )
					text = formattable.ToString( column.Format, provider );
				else
					text = null != value ? Convert.ToString( value, provider ) : string.Empty;

				string typeName = null != this.summarySettings.CustomSummaryCalculator
					? this.summarySettings.Key
					: this.summarySettings.SummaryType.ToString( );

				return typeName + " = " + text;
			}
		}

		internal string ToolTipTextResolved
		{
			get { return this.summarySettings.ToolTipText; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.Band.BorderStyleSummaryValueResolved; }
		}

		// A value is no longer valid once its summary has been removed from the band or its
		// rows collection no longer holds it.
		internal bool IsStillValid
		{
			get
			{
				return !this.Disposed && !this.summarySettings.Disposed
					&& this.summarySettings.ParentCollection.Contains( this.summarySettings )
					&& this.parentCollection.Contains( this );
			}
		}

		/// <summary>
		/// The value's reference in the calc network, made when the grid has a calc manager.
		/// </summary>
		internal SummaryValueReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
				{
					UltraGridBase grid = this.Grid;
					if ( null == grid || null == grid.CalcManager )
						return null;

					this.calcReference = new SummaryValueReference( this );
				}

				return this.calcReference;
			}
		}

		#endregion Properties

		#region Appearance

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, SummaryDisplayAreaContext.AllExceptGroupbySummaries );
		}

		/// <summary>
		/// Resolves the appearance of the shown value: the summary's own appearance, then the
		/// band's summary value appearance for the area.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, SummaryDisplayAreaContext context )
		{
			if ( this.summarySettings.HasAppearance )
				this.summarySettings.Appearance.MergeData( ref appData, ref requestedProps );

			SummaryValuesCollection.ResolveSummaryValueAppearanceHelper( this.Band, ref appData, ref requestedProps, context );
		}

		#endregion Appearance

		#region Notifications

		/// <summary>
		/// Repaints the value where it is shown when it changed.
		/// </summary>
		internal void OnSummaryValueChanged( object oldValue, object newValue )
		{
			if ( !object.Equals( oldValue, newValue ) )
				this.InvalidateItemAllRegions( );
		}

		/// <summary>
		/// Repaints the grid, in every region the value may be shown in.
		/// </summary>
		internal void InvalidateItemAllRegions( )
		{
			UltraGridBase grid = this.Grid;
			if ( null != grid )
				grid.Invalidate( );
		}

		#endregion Notifications
	}

	#endregion SummaryValue
}
