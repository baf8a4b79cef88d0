namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region SummarySettingsCollection

	/// <summary>
	/// The summaries of a band.
	/// </summary>
	/// <seealso cref="UltraGridBand.Summaries"/>
	public class SummarySettingsCollection : KeyedSubObjectsCollectionBase
	{
		#region Member Variables

		private UltraGridBand band;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates the summaries of the band.
		/// </summary>
		public SummarySettingsCollection( UltraGridBand band )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
		}

		#endregion Constructor

		#region Base class overrides

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>
		/// Returns false: summaries are added and removed through the collection.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Passes a change of a summary on to the listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Summaries, propChange );
		}

		#endregion Base class overrides

		#region Band, indexers

		/// <summary>
		/// Returns the band of the summaries.
		/// </summary>
		[Browsable( false )]
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns the summary at the index.
		/// </summary>
		public SummarySettings this[ int index ]
		{
			get { return (SummarySettings)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the summary with the key.
		/// </summary>
		public SummarySettings this[ string key ]
		{
			get { return (SummarySettings)this.GetItem( key ); }
		}

		#endregion Band, indexers

		#region Add, Remove, Clear

		/// <summary>
		/// Adds a summary of the source column, computed by the summary type or the custom
		/// calculator when one is given, and shown at the position.
		/// </summary>
		public SummarySettings Add( SummaryType summaryType, ICustomSummaryCalculator customSummaryCalculator,
			UltraGridColumn sourceColumn, SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn )
		{
			string baseKey = ( null != sourceColumn ? sourceColumn.Key : string.Empty ) + summaryType.ToString( );
			string key = baseKey;

			for ( int i = 2; this.Exists( key ); i++ )
				key = baseKey + i.ToString( );

			return this.Add( key, summaryType, customSummaryCalculator, sourceColumn, summaryPosition, summaryPositionColumn );
		}

		/// <summary>
		/// Adds a summary with the key.
		/// </summary>
		public SummarySettings Add( string key, SummaryType summaryType, ICustomSummaryCalculator customSummaryCalculator,
			UltraGridColumn sourceColumn, SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn )
		{
			if ( null != sourceColumn && sourceColumn.Band != this.band )
				throw new ArgumentException( "The source column belongs to another band.", "sourceColumn" );

			this.ValidateKeyDoesNotExist( key );

			SummarySettings summary = new SummarySettings( this, key, summaryType, customSummaryCalculator,
				sourceColumn, summaryPosition, summaryPositionColumn );

			this.InternalAdd( summary );
			summary.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.Add );

			return summary;
		}

		/// <summary>
		/// Removes the summary.
		/// </summary>
		public void Remove( SummarySettings summary )
		{
			if ( null == summary || !this.Contains( summary ) )
				return;

			summary.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( summary );
			summary.Dispose( );

			this.NotifyPropChange( PropertyIds.Remove );
		}

		/// <summary>
		/// Removes all the summaries.
		/// </summary>
		public void Clear( )
		{
			if ( 0 == this.Count )
				return;

			foreach ( SummarySettings summary in new List<SummarySettings>( this.Summaries ) )
			{
				summary.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				summary.Dispose( );
			}

			this.InternalClear( );

			this.NotifyPropChange( PropertyIds.Clear );
		}

		#endregion Add, Remove, Clear

		#region FindSummary

		/// <summary>
		/// Returns the summary of the type over the column, or null. With excludeCustom,
		/// summaries computed by a custom calculator are passed over.
		/// </summary>
		internal SummarySettings FindSummary( UltraGridColumn sourceColumn, SummaryType summaryType, bool excludeCustom )
		{
			foreach ( SummarySettings summary in this.Summaries )
			{
				if ( summary.SourceColumn == sourceColumn && summary.SummaryType == summaryType
					&& ( !excludeCustom || null == summary.CustomSummaryCalculator ) )
					return summary;
			}

			return null;
		}

		#endregion FindSummary

		#region Fixed and free-form summaries

		// The summaries in the order they were added.
		internal IEnumerable<SummarySettings> Summaries
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
					yield return this[i];
			}
		}

		/// <summary>
		/// Returns whether a summary shown under a column belongs in the footer or group-by row of
		/// the context.
		/// </summary>
		internal bool HasFixedSummaries( SummaryDisplayAreaContext context )
		{
			foreach ( SummarySettings summary in this.Summaries )
			{
				if ( summary.IsFixed && summary.IsVisibleIn( context ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns whether a summary placed left, centered or right belongs in the footer or
		/// group-by row of the context.
		/// </summary>
		internal bool HasFreeFormSummaries( SummaryDisplayAreaContext context )
		{
			foreach ( SummarySettings summary in this.Summaries )
			{
				if ( !summary.IsFixed && summary.IsVisibleIn( context ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the summaries of the context shown under the column.
		/// </summary>
		internal SummarySettings[] GetFixedSummariesForDisplayColumn( SummaryDisplayAreaContext context, UltraGridColumn column )
		{
			List<SummarySettings> list = new List<SummarySettings>( );

			foreach ( SummarySettings summary in this.Summaries )
			{
				if ( summary.IsFixed && summary.SummaryPositionColumnResolved == column && summary.IsVisibleIn( context ) )
					list.Add( summary );
			}

			return list.ToArray( );
		}

		/// <summary>
		/// Adds to the list the free-form summaries of the context on the line: each line holds
		/// at most one summary at the left, one centered and one at the right, so the n-th
		/// summary at a position goes on line n.
		/// </summary>
		internal void GetFreeFormSummariesForLevel( SummaryDisplayAreaContext context, int level, List<SummarySettings> list )
		{
			int left = 0, center = 0, right = 0;

			foreach ( SummarySettings summary in this.Summaries )
			{
				if ( summary.IsFixed || !summary.IsVisibleIn( context ) )
					continue;

				int position;
				switch ( summary.SummaryPosition )
				{
					case SummaryPosition.Left:
						position = left++;
						break;
					case SummaryPosition.Center:
						position = center++;
						break;
					default:
						position = right++;
						break;
				}

				if ( position == level )
					list.Add( summary );
			}
		}

		/// <summary>
		/// Returns the x-coordinate, relative to the band's origin, of the left-most column that
		/// shows a summary of the context, or -1 when none does.
		/// </summary>
		internal int GetLeftOfLeftMostSummary( SummaryDisplayAreaContext context )
		{
			int left = -1;

			foreach ( SummarySettings summary in this.Summaries )
			{
				if ( !summary.IsFixed || !summary.IsVisibleIn( context ) )
					continue;

				UltraGridColumn column = summary.SummaryPositionColumnResolved;
				if ( column.Hidden )
					continue;

				int x = column.Header.Origin;
				if ( left < 0 || x < left )
					left = x;
			}

			return left;
		}

		#endregion Fixed and free-form summaries

		#region DirtySummarySettings

		/// <summary>
		/// Called when the data of the band changed: returns whether a summary here summarizes
		/// a column of that band, so the summaries shown must be painted again.
		/// </summary>
		internal bool DirtySummarySettings( UltraGridBand changedBand )
		{
			foreach ( SummarySettings summary in this.Summaries )
			{
				UltraGridColumn column = summary.SourceColumn;
				if ( null == column || column.Band == changedBand )
					return true;
			}

			return false;
		}

		#endregion DirtySummarySettings
	}

	#endregion SummarySettingsCollection
}
