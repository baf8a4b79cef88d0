namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;

	#region SummaryValuesCollection

	/// <summary>
	/// The summary values of a rows collection, one <see cref="SummaryValue"/> for each summary of
	/// the band, kept in step with <see cref="UltraGridBand.Summaries"/>. It also measures and
	/// resolves the appearance of the footer the values are shown in.
	/// </summary>
	public class SummaryValuesCollection : SubObjectsCollectionBase
	{
		#region Member Variables

		private RowsCollection rows;

		#endregion Member Variables

		#region Constructor

		internal SummaryValuesCollection( RowsCollection rows )
		{
			if ( null == rows )
				throw new ArgumentNullException( "rows" );

			this.rows = rows;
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
		/// Returns true: the values follow the band's summaries.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the number of summary values, one for each summary of the band.
		/// </summary>
		public override int Count
		{
			get
			{
				this.EnsureInSync( );
				return base.Count;
			}
		}

		/// <summary>
		/// Returns the summary value at the index.
		/// </summary>
		public override object GetItem( int index )
		{
			this.EnsureInSync( );
			return base.GetItem( index );
		}

		#endregion Base class overrides

		#region Rows, indexer

		/// <summary>
		/// Returns the rows the values are computed over.
		/// </summary>
		[Browsable( false )]
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// Returns the summary value at the index.
		/// </summary>
		public SummaryValue this[ int index ]
		{
			get { return (SummaryValue)this.GetItem( index ); }
		}

		#endregion Rows, indexer

		#region EnsureInSync

		// Makes the list hold one value for each summary of the band, in the band's order,
		// keeping the values of summaries that are still there.
		private void EnsureInSync( )
		{
			UltraGridBand band = this.rows.Band;
			int summaryCount = null != band && band.HasSummaries ? band.Summaries.Count : 0;
			int valueCount = base.Count;

			bool inSync = summaryCount == valueCount;
			for ( int i = 0; inSync && i < summaryCount; i++ )
				inSync = ( (SummaryValue)base.GetItem( i ) ).SummarySettings == band.Summaries[i];

			if ( inSync )
				return;

			Dictionary<SummarySettings, SummaryValue> oldValues = new Dictionary<SummarySettings, SummaryValue>( );
			for ( int i = 0; i < valueCount; i++ )
			{
				SummaryValue value = (SummaryValue)base.GetItem( i );
				oldValues[value.SummarySettings] = value;
			}

			this.InternalClear( );

			for ( int i = 0; i < summaryCount; i++ )
			{
				SummarySettings summary = band.Summaries[i];
				SummaryValue value;

				if ( oldValues.TryGetValue( summary, out value ) )
					oldValues.Remove( summary );
				else
					value = new SummaryValue( this, summary );

				this.InternalAdd( value );
			}

			foreach ( SummaryValue removed in oldValues.Values )
				removed.Dispose( );
		}

		#endregion EnsureInSync

		#region Finding values

		/// <summary>
		/// Returns the value of the summary over these rows, or null when the summary is not one
		/// of the band's.
		/// </summary>
		internal SummaryValue GetSummaryValueFor( SummarySettings summary )
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				SummaryValue value = this[i];
				if ( value.SummarySettings == summary )
					return value;
			}

			return null;
		}

		/// <summary>
		/// Returns the index-th value, in the band's order, of the summaries at the position and
		/// shown in one of the areas; with UseSummaryPositionColumn only the summaries shown under
		/// the column count. Returns null past the last one.
		/// </summary>
		internal SummaryValue GetSummaryValueFromPosition( SummaryPosition position, UltraGridColumn column, int index,
			SummaryDisplayAreas displayAreas )
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				SummaryValue value = this[i];
				SummarySettings summary = value.SummarySettings;

				if ( summary.SummaryPosition != position || 0 == ( summary.SummaryDisplayArea & displayAreas ) )
					continue;

				if ( SummaryPosition.UseSummaryPositionColumn == position && summary.SummaryPositionColumnResolved != column )
					continue;

				if ( 0 == index-- )
					return value;
			}

			return null;
		}

		/// <summary>
		/// Returns the value here that stands for the same summary as the value of a copied
		/// layout (the print layout copies the bands and their summaries by key).
		/// </summary>
		internal SummaryValue GetFormulaSummaryFromPrintFormulaSummary( SummaryValue printSummaryValue )
		{
			if ( null == printSummaryValue )
				return null;

			string key = printSummaryValue.SummarySettings.Key;

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				SummaryValue value = this[i];
				if ( value == printSummaryValue || value.SummarySettings.Key == key )
					return value;
			}

			return null;
		}

		#endregion Finding values

		#region Heights

		// The height of one summary value: its lines of text, its borders and the cell padding.
		private static int GetSummaryValueHeight( UltraGridBand band, SummaryDisplayAreaContext context, int lines )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			ResolveSummaryValueAppearanceHelper( band, ref appData, ref requestedProps, context );

			int fontHeight = band.Layout.CalculateFontHeight( ref appData );

			return fontHeight * Math.Max( 1, lines )
				+ 2 * band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved )
				+ 2 * band.CellPaddingResolved;
		}

		/// <summary>
		/// Returns the height of the footer's caption, or 0 when the caption is not shown (it never
		/// is in a group-by row).
		/// </summary>
		internal int GetCaptionAreaHeight( SummaryDisplayAreaContext context )
		{
			UltraGridBand band = this.rows.Band;

			if ( ( null != context && context.IsGroupByRowSummaries ) || !band.SummaryFooterCaptionVisibleResolved )
				return 0;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			this.ResolveSummaryFooterAppearance( context, ref appData, ref requestedProps );

			return band.Layout.CalculateFontHeight( ref appData )
				+ 2 * band.Layout.GetBorderThickness( band.BorderStyleSummaryFooterCaptionResolved )
				+ 2 * band.CellPaddingResolved;
		}

		/// <summary>
		/// Returns the height of the fixed summary line at the level: the summaries shown under
		/// the columns are laid out with the columns on a single line, so every level past the
		/// first is 0.
		/// </summary>
		internal int GetFixedSummaryLineHeight( SummaryDisplayAreaContext context, int level )
		{
			UltraGridBand band = this.rows.Band;

			if ( 0 != level || !band.HasSummaries || !band.Summaries.HasFixedSummaries( context ) )
				return 0;

			return band.GetSummaryLayoutPreferredSize( context ).Height;
		}

		/// <summary>
		/// Returns the height of all the fixed summary lines.
		/// </summary>
		internal int GetFixedFooterAreaHeight( SummaryDisplayAreaContext context )
		{
			int height = 0;
			for ( int level = 0, lineHeight; ( lineHeight = this.GetFixedSummaryLineHeight( context, level ) ) > 0; level++ )
				height += lineHeight;

			return height;
		}

		/// <summary>
		/// Returns the height of the free-form summary line at the level, the height of its
		/// tallest summary, or 0 past the last line.
		/// </summary>
		internal int GetFreeFormSummaryLineHeight( SummaryDisplayAreaContext context, int level )
		{
			UltraGridBand band = this.rows.Band;
			if ( !band.HasSummaries )
				return 0;

			List<SummarySettings> lineSummaries = new List<SummarySettings>( );
			band.Summaries.GetFreeFormSummariesForLevel( context, level, lineSummaries );

			int lines = 0;
			foreach ( SummarySettings summary in lineSummaries )
				lines = Math.Max( lines, summary.Lines );

			return 0 == lines ? 0 : GetSummaryValueHeight( band, context, lines );
		}

		/// <summary>
		/// Returns the height of the whole footer: its caption, its fixed and free-form lines and
		/// its borders; 0 when no summary is shown in it.
		/// </summary>
		internal int GetSummaryFooterHeight( SummaryDisplayAreaContext context )
		{
			UltraGridBand band = this.rows.Band;
			if ( !band.HasSummaries )
				return 0;

			bool hasFixed = band.Summaries.HasFixedSummaries( context );
			bool hasFreeForm = band.Summaries.HasFreeFormSummaries( context );
			if ( !hasFixed && !hasFreeForm )
				return 0;

			int height = this.GetCaptionAreaHeight( context );

			if ( hasFixed )
				height += this.GetFixedFooterAreaHeight( context );

			for ( int level = 0, lineHeight; ( lineHeight = this.GetFreeFormSummaryLineHeight( context, level ) ) > 0; level++ )
				height += lineHeight;

			height += 2 * band.Layout.GetBorderThickness( band.GetBorderStyleSummaryFooterResolved( context ) );

			return height;
		}

		/// <summary>
		/// Returns the height of a summary row laid out at the height given, never less than one
		/// summary value.
		/// </summary>
		internal static int ResolveSummaryRowHeight( int height, UltraGridBand band )
		{
			return Math.Max( height, GetSummaryValueHeight( band, SummaryDisplayAreaContext.AllExceptGroupbySummaries, 1 ) );
		}

		#endregion Heights

		#region Appearances

		/// <summary>
		/// Resolves the appearance of the footer: the style's summary footer role, then the
		/// control colors.
		/// </summary>
		internal void ResolveSummaryFooterAppearance( SummaryDisplayAreaContext context, ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			ResolveRoleAppearance( this.rows.Band, StyleUtils.Role.SummaryFooter, typeof( SummaryValuesCollection ),
				ref appData, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance of the band's summary values: the style's summary value role,
		/// then the control colors.
		/// </summary>
		internal static void ResolveSummaryValueAppearanceHelper( UltraGridBand band, ref AppearanceData appData,
			ref AppearancePropFlags requestedProps, SummaryDisplayAreaContext context )
		{
			ResolveRoleAppearance( band, StyleUtils.Role.SummaryValue, typeof( SummaryValue ), ref appData, ref requestedProps );
		}

		private static void ResolveRoleAppearance( UltraGridBand band, StyleUtils.Role role, Type objectType,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( objectType, requestedProps );
			context.Role = StyleUtils.GetRole( band, role, out context.ResolutionOrder );

			if ( context.ResolutionOrder.UseStyleBefore || context.ResolutionOrder.UseStyleAfter )
				StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

			requestedProps = context.UnresolvedProps;

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		#endregion Appearances

		#region OnDispose

		/// <summary>
		/// Disposes the values.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0; i < base.Count; i++ )
				( (SummaryValue)base.GetItem( i ) ).Dispose( );

			this.InternalClear( );

			base.OnDispose( );
		}

		#endregion OnDispose
	}

	#endregion SummaryValuesCollection
}
