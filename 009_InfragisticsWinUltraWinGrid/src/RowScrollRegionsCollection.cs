using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The row scroll regions of a layout, from top to bottom.
	/// </summary>
	[ Serializable ]
	[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
	public sealed class RowScrollRegionsCollection : ScrollRegionsCollectionBase, ISerializable
	{
		private int initialCapacity = 5;

		internal RowScrollRegionsCollection( UltraGridLayout layout ) : base( layout )
		{
		}

		private RowScrollRegionsCollection( SerializationInfo info, StreamingContext context ) : base( null )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( RowScrollRegion ) )
				{
					RowScrollRegion rsr = (RowScrollRegion)Utils.DeserializeProperty( entry, typeof( RowScrollRegion ), null );
					if ( null != rsr )
						this.InternalAdd( rsr );
				}
				else if ( "Count" == entry.Name )
					this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
				else if ( "Tag" == entry.Name )
					this.DeserializeTag( entry );
			}
		}

		[ SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString( ), this[i] );

			this.SerializeTag( info );
		}

		/// <summary>
		/// Returns true: regions are added by splitting.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// The RowScrollRegion at the given index.
		/// </summary>
		public RowScrollRegion this[ int index ]
		{
			get { return (RowScrollRegion)this.List[index]; }
		}

		/// <summary>
		/// Initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Returns whether the split box above the vertical scrollbar is shown.
		/// </summary>
		public bool IsSplitBoxVisible
		{
			get { return this.Count < this.Layout.MaxRowScrollRegions; }
		}

		/// <summary>
		/// Rebinds regions that arrived without a layout, for example after deserialization.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout )
		{
			this.Layout = layout;

			for ( int i = 0; i < this.Count; ++i )
			{
				this[i].InitCollection( this );
				this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		internal override void InitFirstRegion( )
		{
			if ( this.Count < 1 )
			{
				RowScrollRegion firstRegion = new RowScrollRegion( this );
				this.List.Add( firstRegion );
				firstRegion.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		internal override bool AreScrollbarsVisible( ScrollbarVisibility assumeColScrollbarsVisible )
		{
			for ( int i = 0; i < this.Count; ++i )
			{
				if ( this[i].WillScrollbarBeShown( assumeColScrollbarsVisible ) )
					return true;
			}

			return false;
		}

		internal override void CheckIfSizeChanged( )
		{
			for ( int i = 0; i < this.Count; ++i )
				this[i].CheckIfSizeChanged( );
		}

		internal void DirtyAllVisibleRows( bool setScrollToBeginning = false )
		{
			for ( int i = 0; i < this.Count; ++i )
				this[i].SetDestroyVisibleRows( true, setScrollToBeginning );
		}

		internal RowScrollRegion GetNextVisibleRegion( RowScrollRegion startRegion, bool wrap )
		{
			RowScrollRegion nextVisible = null;

			// Walked backwards, so nextVisible is the nearest visible region below startRegion
			// when startRegion is reached; with wrap it goes on to the first visible region.
			for ( int i = this.Count - 1; i >= 0; --i )
			{
				if ( startRegion == this[i] && ( null != nextVisible || !wrap ) )
					return nextVisible;

				if ( !this[i].Hidden )
					nextVisible = this[i];
			}

			return nextVisible;
		}

		/// <summary>
		/// Returns true if any region shows a row of a band in card view.
		/// </summary>
		internal bool AreCardsInView
		{
			get
			{
				for ( int i = 0; i < this.Count; ++i )
				{
					VisibleRowsCollection rows = this[i].VisibleRows;
					for ( int j = 0; j < rows.Count; j++ )
					{
						if ( null != rows[j].Band && rows[j].Band.CardView )
							return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Disposes the regions.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0; i < this.Count; ++i )
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this[i].Dispose( );
			}

			this.InternalClear( );
		}
	}
}
