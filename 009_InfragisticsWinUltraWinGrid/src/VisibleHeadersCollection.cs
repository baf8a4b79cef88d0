using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	#region VisibleHeader

	/// <summary>
	/// A header shown in a column scroll region, with its origin in the region. While it is in
	/// the region's list it passes the header's property changes on to the region.
	/// </summary>
	public class VisibleHeader
	{
		private VisibleHeadersCollection collection;
		private HeaderBase header;
		private int origin;
		private SubObjectPropChangeEventHandler propChangeHandler;

		internal VisibleHeader( VisibleHeadersCollection collection )
		{
			this.collection = collection;
		}

		/// <summary>
		/// Returns the header.
		/// </summary>
		public HeaderBase Header
		{
			get { return this.header; }
		}

		/// <summary>
		/// Returns the header's origin in the region.
		/// </summary>
		internal int Origin
		{
			get { return this.origin; }
		}

		internal void Initialize( HeaderBase header, int origin )
		{
			this.Unhook();
			this.header = header;
			this.origin = origin;

			if ( null != header )
			{
				if ( null == this.propChangeHandler )
					this.propChangeHandler = new SubObjectPropChangeEventHandler( this.OnHeaderPropChanged );

				header.SubObjectPropChanged += this.propChangeHandler;
			}
		}

		internal void Unhook()
		{
			if ( null != this.header && null != this.propChangeHandler )
				this.header.SubObjectPropChanged -= this.propChangeHandler;
		}

		private void OnHeaderPropChanged( PropChangeInfo propChange )
		{
			ColScrollRegion region = this.collection.ColScrollRegion;
			if ( null != region )
				region.OnHeaderPropChange( this, propChange );
		}
	}

	#endregion VisibleHeader

	#region VisibleHeadersCollection

	/// <summary>
	/// The headers a column scroll region shows, in order. The region rebuilds it when its
	/// headers change; entries that are cleared are kept and reused by the next rebuild.
	/// </summary>
	public class VisibleHeadersCollection : IEnumerable
	{
		private ColScrollRegion colScrollRegion;
		private List<VisibleHeader> list = new List<VisibleHeader>();
		private List<VisibleHeader> cache = new List<VisibleHeader>();

		internal VisibleHeadersCollection( ColScrollRegion colScrollRegion )
		{
			this.colScrollRegion = colScrollRegion;
		}

		internal ColScrollRegion ColScrollRegion
		{
			get { return this.colScrollRegion; }
		}

		/// <summary>
		/// Returns the number of headers shown.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the header at the given position.
		/// </summary>
		public VisibleHeader this[ int index ]
		{
			get { return this.list[ index ]; }
		}

		/// <summary>
		/// Adds a header at the end, reusing a cleared entry when there is one.
		/// </summary>
		internal VisibleHeader AddVisibleHeaderFromCache( HeaderBase header, int origin )
		{
			VisibleHeader visibleHeader;
			if ( this.cache.Count > 0 )
			{
				visibleHeader = this.cache[ this.cache.Count - 1 ];
				this.cache.RemoveAt( this.cache.Count - 1 );
			}
			else
				visibleHeader = new VisibleHeader( this );

			visibleHeader.Initialize( header, origin );
			this.list.Add( visibleHeader );
			return visibleHeader;
		}

		/// <summary>
		/// Empties the list; its entries stop listening and go to the cache.
		/// </summary>
		internal void InternalClear()
		{
			foreach ( VisibleHeader visibleHeader in this.list )
			{
				visibleHeader.Initialize( null, 0 );
				this.cache.Add( visibleHeader );
			}

			this.list.Clear();
		}

		/// <summary>
		/// Stops every entry listening to its header.
		/// </summary>
		internal void Unhook()
		{
			foreach ( VisibleHeader visibleHeader in this.list )
				visibleHeader.Unhook();
		}

		/// <summary>
		/// Returns a copy of the list owned by another region.
		/// </summary>
		internal VisibleHeadersCollection Clone( ColScrollRegion newOwner )
		{
			VisibleHeadersCollection clone = new VisibleHeadersCollection( newOwner );
			foreach ( VisibleHeader visibleHeader in this.list )
				clone.AddVisibleHeaderFromCache( visibleHeader.Header, visibleHeader.Origin );

			return clone;
		}

		/// <summary>
		/// Returns an enumerator over the headers shown.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}

	#endregion VisibleHeadersCollection
}
