using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region GroupsCollection Class

	/// <summary>
	/// The groups of a band, keyed by the group's key.
	/// </summary>
	public class GroupsCollection : KeyedSubObjectsCollectionBase, IEnumerable<UltraGridGroup>
	{
		#region Member Variables

		private UltraGridBand band;

		#endregion // Member Variables

		#region Constructor

		internal GroupsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns false: groups can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		/// <summary>
		/// Returns the band of the groups.
		/// </summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns the group at the index.
		/// </summary>
		public UltraGridGroup this[int index]
		{
			get { return (UltraGridGroup)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the group with the key.
		/// </summary>
		public UltraGridGroup this[string key]
		{
			get { return (UltraGridGroup)this.GetItem( key ); }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds a new group with a unique key and returns it.
		/// </summary>
		public UltraGridGroup Add( )
		{
			string key;
			int i = this.Count;
			do
			{
				key = "Group " + i++;
			}
			while ( this.Exists( key ) );

			return this.Add( key );
		}

		/// <summary>
		/// Adds a new group with the key and returns it.
		/// </summary>
		public UltraGridGroup Add( string key )
		{
			UltraGridGroup group = new UltraGridGroup( this.band, key );
			this.Add( group );
			return group;
		}

		/// <summary>
		/// Adds the group and returns its index.
		/// </summary>
		public int Add( UltraGridGroup group )
		{
			if ( null == group )
				throw new ArgumentNullException( "group" );

			if ( this == this.band.Groups )
			{
				this.ValidateKeyDoesNotExist( group.Key, group );
				group.InitBand( this.band, false );
			}

			int index = this.InternalAdd( group );

			if ( this == this.band.Groups )
			{
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.NotifyPropChange( PropertyIds.Add );
			}

			return index;
		}

		/// <summary>
		/// Adds the band's group with the key to this collection of moved or resized groups.
		/// </summary>
		internal void AddClonedGroup( string key )
		{
			if ( this.band.Groups.Exists( key ) )
				this.InternalAdd( this.band.Groups[key] );
		}

		/// <summary>
		/// Empties this collection of moved or resized groups; the groups stay in the band.
		/// </summary>
		internal void ClearClonedGroups( )
		{
			this.InternalClear( );
		}

		/// <summary>
		/// Removes the group.
		/// </summary>
		public void Remove( UltraGridGroup group )
		{
			if ( null == group || !this.Contains( group ) )
				return;

			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( group );
			this.NotifyPropChange( PropertyIds.Remove );
		}

		/// <summary>
		/// Removes all the groups.
		/// </summary>
		public void Clear( )
		{
			foreach ( UltraGridGroup group in this.All )
				group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear( );
			this.NotifyPropChange( PropertyIds.Clear );
		}

		/// <summary>
		/// Returns an id that no group of the band has.
		/// </summary>
		internal int GetUniqueID( )
		{
			int max = 0;
			for ( int i = 0; i < this.Count; i++ )
				max = Math.Max( max, this[i].InternalID );
			return max + 1;
		}

		internal UltraGridGroup GetGroupFromInternalID( int id )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].InternalID == id )
					return this[i];
			}
			return null;
		}

		/// <summary>
		/// Returns an enumerator over the groups.
		/// </summary>
		public GroupEnumerator GetEnumerator( )
		{
			return new GroupEnumerator( this );
		}

		/// <summary>
		/// The largest font height among the group headers.
		/// </summary>
		internal int MaxHeaderFontHeight
		{
			get
			{
				int maxFontHeight = 0;

				for ( int i = 0; i < this.Count; i++ )
				{
					AppearanceData headerAppData = new AppearanceData( );

					this[i].Header.ResolveAppearance( ref headerAppData, AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize );

					maxFontHeight = Math.Max( this.band.Layout.CalculateFontHeight( ref headerAppData ), maxFontHeight );
				}

				return maxFontHeight;
			}
		}

		IEnumerator<UltraGridGroup> IEnumerable<UltraGridGroup>.GetEnumerator( )
		{
			for ( int i = 0; i < this.Count; i++ )
				yield return this[i];
		}

		#endregion // Methods
	}

	#endregion // GroupsCollection Class

	#region GroupEnumerator Class

	/// <summary>
	/// Enumerates the groups of a band.
	/// </summary>
	public class GroupEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Creates an enumerator over the groups.
		/// </summary>
		public GroupEnumerator( GroupsCollection groups ) : base( groups )
		{
		}

		/// <summary>
		/// Returns the current group.
		/// </summary>
		public new UltraGridGroup Current
		{
			get { return (UltraGridGroup)( (IEnumerator)this ).Current; }
		}
	}

	#endregion // GroupEnumerator Class
}
