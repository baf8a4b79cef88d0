using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	#region ViewStyleVertical Class

	/// <summary>
	/// The single row tier view style: every row takes a tier of its own, the rows of a child band
	/// follow their parent row, indented by the parent band's pre-row area. The root band's headers
	/// stay fixed at the top; child bands show their headers above their first row.
	/// </summary>
	internal class ViewStyleVertical : ViewStyleBase
	{
		internal ViewStyleVertical( UltraGridLayout layout ) : base( layout ) { }

		#region IsMultiBandDisplay

		internal override bool IsMultiBandDisplay
		{
			get { return ViewStyle.SingleBand != this.Layout.ViewStyle; }
		}

		#endregion // IsMultiBandDisplay

		#region BandHasFixedHeaders

		// Only the root band's headers are fixed at the top of the region.
		//
		internal override bool BandHasFixedHeaders( UltraGridBand band )
		{
			if ( !base.BandHasFixedHeaders( band ) )
				return false;

			return null == band || null == band.ParentBand;
		}

		#endregion // BandHasFixedHeaders

		#region RecreateHeaderList

		internal override bool RecreateHeaderList( ColScrollRegion csr )
		{
			csr.VisibleHeaders.InternalClear( );

			BandsCollection bands = csr.Layout.SortedBands;

			if ( bands.Count < 1 )
				return false;

			bool headerAdded = false;
			int regionStart = csr.Position;
			int regionEnd = csr.Position + csr.Extent;

			for ( int i = 0; i < bands.Count; i++ )
			{
				UltraGridBand band = bands[i];

				if ( band.HiddenResolved )
					continue;

				// A single band display shows the root band alone.
				if ( !this.IsMultiBandDisplay && null != band.ParentBand )
					continue;

				int bandOrigin = csr.GetBandOrigin( band );
				int bandExtent = csr.GetBandExtent( band );

				// Bands lying wholly outside the region's visible range have no visible headers.
				if ( bandOrigin + bandExtent < regionStart || bandOrigin > regionEnd )
					continue;

				headerAdded = this.AddBandHeaders( csr, band ) || headerAdded;
			}

			return headerAdded;
		}

		#endregion // RecreateHeaderList

		#region AdjustBandOrigin

		// A root band starts at 0; a child band starts after its parent band's pre-row area, so its
		// rows are indented beneath the parent row.
		//
		internal override void AdjustBandOrigin( UltraGridBand band, UltraGridBand priorBand, ref int origin )
		{
			if ( null != band.ParentBand )
				origin = band.ParentBand.GetOrigin( ) + band.ParentBand.PreRowAreaExtent;
			else
				origin = 0;
		}

		#endregion // AdjustBandOrigin

		#region OrientVisibleRowForward

		// Rows are stacked as the base class does; where the band changes from the row above, the
		// layout's inter band spacing is put between the two rows.
		//
		protected override void OrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			base.OrientVisibleRowForward( ref context, visibleRow );

			if ( null != context.lastRowInserted && visibleRow.Band != context.lastRowInserted.Band )
			{
				int spacing = this.Layout.InterBandSpacing;
				context.lastRowInserted.PostRowSpacing = spacing;
				visibleRow.SetTop( visibleRow.GetTop( ) + spacing );
			}
		}

		#endregion // OrientVisibleRowForward

		#region OrientVisibleRowBackward

		protected override void OrientVisibleRowBackward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			base.OrientVisibleRowBackward( ref context, visibleRow );

			if ( null != context.lastRowInserted && visibleRow.Band != context.lastRowInserted.Band )
			{
				int spacing = this.Layout.InterBandSpacing;
				visibleRow.PostRowSpacing = spacing;
				visibleRow.SetTop( visibleRow.GetTop( ) - spacing );
			}
		}

		#endregion // OrientVisibleRowBackward
	}

	#endregion // ViewStyleVertical Class
}
