using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The keys of the <see cref="GalleryToolItemGroup"/> objects a <see cref="GalleryToolItemGroupFilter"/> shows. The keys are
	/// kept, and each is resolved to the group of that key in the gallery of the filter; a key with no group there is skipped.
	/// </summary>
	[Serializable]
	public class GalleryToolItemGroupKeysCollection : SubObjectBase, ISerializable, IEnumerable<GalleryToolItemGroup>
	{
		#region Member Variables

		private GalleryToolItemGroupFilter owner;
		private List<string> groupKeys = new List<string>();

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of this collection.
		/// </summary>
		/// <param name="owner">The filter that owns this collection.</param>
		public GalleryToolItemGroupKeysCollection( GalleryToolItemGroupFilter owner )
		{
			this.Initialize( owner );
		}

		/// <summary>
		/// Deserialization constructor: each key was written under its index.
		/// </summary>
		protected GalleryToolItemGroupKeysCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name != "Tag" && entry.Value is string )
				{
					string key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );

					if ( key != null )
						this.groupKeys.Add( key );
				}
				else if ( entry.Name == "Tag" )
					this.DeserializeTag( entry );
			}
		}

		#endregion Constructor

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.groupKeys.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this.groupKeys[ i ] );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );
		}

		#endregion ISerializable Members

		#region Properties

		/// <summary>
		/// The number of groups of the gallery whose keys the collection holds.
		/// </summary>
		public int Count
		{
			get { return this.Groups.Count; }
		}

		/// <summary>
		/// The group at the index.
		/// </summary>
		public GalleryToolItemGroup this[ int index ]
		{
			get { return this.Groups[ index ]; }
		}

		internal PopupGalleryTool GalleryTool
		{
			get { return this.owner != null ? this.owner.GalleryTool : null; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupGalleryTool tool = this.GalleryTool;

				return tool != null ? tool.ToolbarsManager : null;
			}
		}

		// The groups of the gallery named by the keys, in the order of the keys.
		private List<GalleryToolItemGroup> Groups
		{
			get
			{
				List<GalleryToolItemGroup> groups = new List<GalleryToolItemGroup>();
				PopupGalleryTool tool = this.GalleryTool;

				if ( tool == null )
					return groups;

				foreach ( string key in this.groupKeys )
				{
					if ( tool.Groups.Exists( key ) )
						groups.Add( tool.Groups[ key ] );
				}

				return groups;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds the key of a group.
		/// </summary>
		public void Add( string key )
		{
			this.Insert( this.groupKeys.Count, key );
		}

		/// <summary>
		/// Adds the keys of groups.
		/// </summary>
		public void AddRange( string[] keys )
		{
			foreach ( string key in keys )
				this.groupKeys.Add( key );

			this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Inserts the key of a group before the group at the index.
		/// </summary>
		public void Insert( int index, string key )
		{
			if ( key == null )
				throw new ArgumentNullException( "key" );

			this.groupKeys.Insert( this.KeyIndexOf( index ), key );
			this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Removes the group at the index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.groupKeys.Remove( this[ index ].Key );
			this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Removes the key of a group.
		/// </summary>
		public void Remove( string key )
		{
			if ( this.groupKeys.Remove( key ) )
				this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Removes all the keys.
		/// </summary>
		public void Clear()
		{
			if ( this.groupKeys.Count == 0 )
				return;

			this.groupKeys.Clear();
			this.NotifyPropChange( PropertyIds.Groups );
		}

		/// <summary>
		/// Returns the index of the group, or -1.
		/// </summary>
		public int IndexOf( GalleryToolItemGroup group )
		{
			return this.Groups.IndexOf( group );
		}

		/// <summary>
		/// Returns true when the collection holds the group.
		/// </summary>
		public bool Contains( GalleryToolItemGroup group )
		{
			return this.IndexOf( group ) >= 0;
		}

		/// <summary>
		/// Removes all the keys.
		/// </summary>
		public void Reset()
		{
			this.Clear();
		}

		/// <summary>
		/// Returns true when the collection holds any key.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.groupKeys.Count > 0 || this.ShouldSerializeTag();
		}

		// The first group, in the order of the keys, that has items when mustHaveItems is set.
		internal GalleryToolItemGroup FindFirstGroup( bool mustHaveItems )
		{
			return this.FindGroup( 0, 1, mustHaveItems );
		}

		// The last group, in the order of the keys, that has items when mustHaveItems is set.
		internal GalleryToolItemGroup FindLastGroup( bool mustHaveItems )
		{
			return this.FindGroup( this.Count - 1, -1, mustHaveItems );
		}

		/// <summary>
		/// Walks from startIndex in steps of increment and returns the first group that has items
		/// when mustHaveItems is set; null once the index leaves the groups.
		/// </summary>
		internal GalleryToolItemGroup FindGroup( int startIndex, int increment, bool mustHaveItems )
		{
			if ( 0 == increment )
				throw new ArgumentException( "The search will never terminate with a zero increment", "increment" );

			List<GalleryToolItemGroup> groups = this.Groups;

			for ( int index = startIndex; 0 <= index && index < groups.Count; index += increment )
			{
				if ( mustHaveItems && 0 == groups[ index ].Items.Count )
					continue;

				return groups[ index ];
			}

			return null;
		}

		// All the keys, also those with no group in the gallery yet.
		internal string[] GetKeys()
		{
			return this.groupKeys.ToArray();
		}

		// The groups are found from the keys on every read, so once the gallery's groups are
		// loaded they are reached with nothing to connect, and nothing to let go of when the
		// filter leaves the gallery.
		internal void HookupAllSubObjects()
		{
		}

		internal void UnhookAllSubObjects()
		{
		}

		internal void Initialize( GalleryToolItemGroupFilter owner )
		{
			this.owner = owner;
		}

		internal GalleryToolItemGroupKeysCollection Clone( GalleryToolItemGroupFilter newOwner )
		{
			GalleryToolItemGroupKeysCollection clone = new GalleryToolItemGroupKeysCollection( newOwner );

			clone.groupKeys.AddRange( this.groupKeys );

			return clone;
		}

		// The index in the keys of the group at the index; past the last group is the end of the keys.
		private int KeyIndexOf( int index )
		{
			List<GalleryToolItemGroup> groups = this.Groups;

			if ( index < 0 || index > groups.Count )
				throw new ArgumentOutOfRangeException( "index" );

			return index == groups.Count ? this.groupKeys.Count : this.groupKeys.IndexOf( groups[ index ].Key );
		}

		/// <summary>
		/// Called when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.owner = null;
			base.OnDispose();
		}

		/// <summary>
		/// Returns an enumerator of the groups.
		/// </summary>
		public IEnumerator<GalleryToolItemGroup> GetEnumerator()
		{
			return this.Groups.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion Methods
	}
}
