#region Using directives

using System;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// The child bands of an <see cref="UltraDataBand"/>.
	/// </summary>
	public class UltraDataBandsCollection : KeyedSubObjectsCollectionBase
	{
		private UltraDataBand band;

		internal UltraDataBandsCollection( UltraDataBand band )
		{
			this.band = band;
		}

		protected override int InitialCapacity
		{
			get { return 2; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override bool AllowDuplicateKeys
		{
			get { return false; }
		}

		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// The band whose child bands these are.
		/// </summary>
		public UltraDataBand Band
		{
			get { return this.band; }
		}

		public UltraDataBand this[ int index ]
		{
			get { return (UltraDataBand)this.GetItem( index ); }
		}

		public UltraDataBand this[ string key ]
		{
			get { return (UltraDataBand)this.GetItem( key ); }
		}

		/// <summary>
		/// Adds the specified bands as children of <see cref="Band"/>.
		/// </summary>
		public void AddRange( object[] bands )
		{
			for ( int i = 0; i < bands.Length; i++ )
			{
				UltraDataBand band = (UltraDataBand)bands[i];
				if ( null != band )
				{
					band.Initialize( this );
					this.InternalAdd( band );
				}
			}
		}

		internal void ValidateKeyDoesNotExistInternal( string key, IKeyedSubObject ignoreObject )
		{
			base.ValidateKeyDoesNotExist( key, ignoreObject );
		}

		// A child band's key must differ from the keys of the parent band's columns, since both
		// name properties of the parent band's rows.
		protected internal override void ValidateKeyDoesNotExist( string key, IKeyedSubObject ignoreObject )
		{
			base.ValidateKeyDoesNotExist( key, ignoreObject );

			if ( null != this.band && this.band.HasColumns )
				this.band.Columns.ValidateKeyDoesNotExistInternal( key, ignoreObject );
		}

		protected override bool CacheKeys
		{
			get { return true; }
		}
	}
}
