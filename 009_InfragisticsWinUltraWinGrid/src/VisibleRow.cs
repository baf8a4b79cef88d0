using System;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A row as a row scroll region shows it: the row, the band headers above it when it has
	/// them, its top within the region and its tier. Instances are reused through the
	/// VisibleRowsCollection's cache.
	/// </summary>
	public sealed class VisibleRow : IDisposable
	{
		#region Fields

		private VisibleRowsCollection owner;
		private VisibleRow parentVisibleRow;
		private UltraGridRow row;
		private int top;
		private int tier;
		private bool hasHeader;
		private int postRowSpacing;
		private int clipBottomTo = -1;
		private VisibleRow attachedHeadersRow;
		private ViewStyleSpecialFlags specialFlags;
		private DefaultableBoolean isFullyVisibleOverride = DefaultableBoolean.Default;

		#endregion Fields

		internal VisibleRow( VisibleRowsCollection owner )
		{
			this.owner = owner;
		}

		internal void Initialize( VisibleRow parentVisibleRow, UltraGridRow row )
		{
			this.parentVisibleRow = parentVisibleRow;
			this.row = row;
			this.top = 0;
			this.tier = 0;
			this.hasHeader = false;
			this.postRowSpacing = 0;
			this.clipBottomTo = -1;
			this.attachedHeadersRow = null;
			this.specialFlags = 0;
			this.isFullyVisibleOverride = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Hands the instance back to its collection's cache.
		/// </summary>
		public void Dispose( )
		{
			this.Initialize( null, null );

			if ( null != this.owner )
				this.owner.ReturnToCache( this );
		}

		#region Properties

		/// <summary>
		/// Returns the row shown.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>
		/// Returns the band of the row.
		/// </summary>
		public UltraGridBand Band
		{
			get { return null != this.row ? this.row.Band : null; }
		}

		internal UltraGridBand BandInternal
		{
			get { return null != this.row ? this.row.BandInternal : null; }
		}

		internal VisibleRow ParentVisibleRow
		{
			get { return this.parentVisibleRow; }
		}

		internal int Tier
		{
			get { return this.tier; }
			set { this.tier = value; }
		}

		internal bool HasHeader
		{
			get { return this.hasHeader; }
			set { this.hasHeader = value; }
		}

		internal int PostRowSpacing
		{
			get { return this.postRowSpacing; }
			set { this.postRowSpacing = value; }
		}

		internal ViewStyleSpecialFlags SpecialFlags
		{
			get { return this.specialFlags; }
			set { this.specialFlags = value; }
		}

		internal VisibleRow AttachedHeadersRow
		{
			get { return this.attachedHeadersRow; }
			set { this.attachedHeadersRow = value; }
		}

		internal DefaultableBoolean IsFullyVisibleOverride
		{
			get { return this.isFullyVisibleOverride; }
			set { this.isFullyVisibleOverride = value; }
		}

		/// <summary>
		/// Height, from the row's top, below which the row is cut off; -1 when not clipped.
		/// </summary>
		internal int ClipBottomTo
		{
			get { return this.clipBottomTo; }
			set { this.clipBottomTo = value; }
		}

		internal bool IsClipBottomToSet
		{
			get { return this.clipBottomTo >= 0; }
		}

		internal bool IsAbsoluteFirstRow
		{
			get
			{
				return null != this.row && null == this.row.ParentRow
					&& !this.row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );
			}
		}

		internal bool HasPrevSibling
		{
			get { return null != this.row && this.row.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows ); }
		}

		internal bool IsCardArea
		{
			get { return null != this.Band && this.Band.CardView; }
		}

		#endregion Properties

		#region Vertical metrics

		private int HeaderHeight
		{
			get { return this.hasHeader && null != this.Band ? this.Band.GetTotalHeaderHeight( ) : 0; }
		}

		/// <summary>
		/// Returns the top of the visible row, headers included, within the region.
		/// </summary>
		internal int GetTop( )
		{
			return this.top;
		}

		internal void SetTop( int top )
		{
			this.top = top;
		}

		internal int Top
		{
			get { return this.top; }
		}

		// The top the view style placed the row at.
		internal int OrigTop
		{
			get { return this.top; }
		}

		internal int GetTopOfRow( )
		{
			return this.GetTopOfRow( true );
		}

		/// <summary>
		/// Returns the top of the row itself; below its headers when includeHeader is true.
		/// </summary>
		internal int GetTopOfRow( bool includeHeader )
		{
			return this.top + ( includeHeader ? this.HeaderHeight : 0 );
		}

		internal void SetTopOfRow( int topOfRow, bool includeHeader )
		{
			this.top = topOfRow - ( includeHeader ? this.HeaderHeight : 0 );
		}

		internal int GetTopOfRowInClient( )
		{
			RowScrollRegion rsr = null != this.owner ? this.owner.RowScrollRegion : null;
			return ( null != rsr ? rsr.Origin : 0 ) + this.GetTopOfRow( );
		}

		/// <summary>
		/// Returns the height of the row with its headers.
		/// </summary>
		internal int GetTotalHeight( )
		{
			return ( null != this.row ? this.row.TotalHeight : 0 ) + this.HeaderHeight;
		}

		/// <summary>
		/// Returns the height of the row with its headers and, when asked, the spacing after it.
		/// </summary>
		internal int GetTotalHeight( bool includePostRowSpacing )
		{
			return this.GetTotalHeight( ) + ( includePostRowSpacing ? this.postRowSpacing : 0 );
		}

		internal int Bottom
		{
			get { return this.top + this.GetTotalHeight( ); }
		}

		internal int BottomOverall
		{
			get { return this.Bottom + this.postRowSpacing; }
		}

		/// <summary>
		/// Returns the row's rectangle in the column scroll region, from the given origin.
		/// </summary>
		internal Rectangle GetDimensions( ColScrollRegion csr, VisibleRowDimensions dimensions, DimOriginBase originBase )
		{
			UltraGridBand band = this.Band;
			Rectangle rect = new Rectangle( 0, 0,
				null != csr && null != band ? csr.GetBandExtent( band ) : 0,
				null != this.row ? this.row.TotalHeight : 0 );

			int bandOrigin = null != csr && null != band ? csr.GetBandOrigin( band ) : 0;

			switch ( originBase )
			{
				case DimOriginBase.Absolute:
					rect.X = bandOrigin;
					rect.Y = this.GetTopOfRow( );
					break;
				case DimOriginBase.Relative:
					rect.X = bandOrigin - ( null != csr ? csr.Position : 0 );
					rect.Y = this.GetTopOfRow( );
					break;
				case DimOriginBase.OnScreen:
					rect.X = bandOrigin - ( null != csr ? csr.Position - csr.Origin : 0 );
					rect.Y = this.GetTopOfRowInClient( );
					break;
			}

			return rect;
		}

		#endregion Vertical metrics
	}
}
