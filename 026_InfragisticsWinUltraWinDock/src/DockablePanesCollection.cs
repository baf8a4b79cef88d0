#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A collection of the <see cref="DockablePaneBase"/> instances that are the child panes of a
	/// <see cref="DockableGroupPane"/>.
	/// </summary>
	/// <seealso cref="DockableGroupPane.Panes"/>
	[TypeConverter( typeof( PanesCollectionConverter ) )]
	[ Serializable(), Editor( typeof( DockablePanesCollectionEditor ), typeof( UITypeEditor ) ) ]
	public class DockablePanesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback, IEnumerable
	{
		#region Member Variables

		private int initialCapacity = 5;
		private DockableGroupPane group;
		private UltraDockManager manager;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Creates a collection of the child panes of the specified group.
		/// </summary>
		/// <param name="group">The group pane owning the collection</param>
		public DockablePanesCollection( DockableGroupPane group )
		{
			this.group = group;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected DockablePanesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Value is DockablePaneBase )
				{
					DockablePaneBase pane = (DockablePaneBase)Utils.DeserializeProperty( entry, typeof( DockablePaneBase ), null );
					if ( null != pane )
						this.InternalAdd( pane );
				}
				else if ( entry.Name == "Count" )
				{
					this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
				}
				else if ( entry.Name == "Tag" )
				{
					this.DeserializeTag( entry );
				}
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Returns the group pane that owns the collection.
		/// </summary>
		public DockableGroupPane Group
		{
			get { return this.group; }
		}

		/// <summary>
		/// Returns false; panes may be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Retrieves the pane at the specified index
		/// </summary>
		public DockablePaneBase this[ int index ]
		{
			get { return base.GetItem( index ) as DockablePaneBase; }
		}

		/// <summary>
		/// Retrieves a pane by its key.
		/// </summary>
		public DockablePaneBase this[ string key ]
		{
			get { return this.GetItem( key ) as DockablePaneBase; }
		}

		/// <summary>
		/// Returns the initial capacity for the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds a pane to the end of the collection and returns its index.
		/// </summary>
		public int Add( DockablePaneBase pane )
		{
			int index = this.InternalInsertPane( pane, this.Count );
			this.NotifyPropChange( PropertyIds.Panes );
			return index;
		}

		/// <summary>
		/// Adds the panes to the end of the collection.
		/// </summary>
		/// <param name="panes">The panes to add</param>
		public void AddRange( DockablePaneBase[] panes )
		{
			foreach ( DockablePaneBase pane in panes )
				this.InternalInsertPane( pane, this.Count );

			this.NotifyPropChange( PropertyIds.Panes );
		}

		/// <summary>
		/// Inserts a pane into the collection at the specified index.
		/// </summary>
		public void Insert( DockablePaneBase pane, int index )
		{
			this.InternalInsertPane( pane, index );
			this.NotifyPropChange( PropertyIds.Panes );
		}

		/// <summary>
		/// Removes the specified pane.
		/// </summary>
		public void Remove( DockablePaneBase pane )
		{
			if ( !this.Contains( pane ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_22") );

			this.InternalRemovePane( pane );
			this.NotifyPropChange( PropertyIds.Panes );
		}

		/// <summary>
		/// Removes the pane at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		/// <summary>
		/// Removes all the panes.
		/// </summary>
		public void Clear()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.InternalRemovePane( this[ i ] );

			this.NotifyPropChange( PropertyIds.Panes );
		}

		/// <summary>
		/// Returns the number of panes that are visible.
		/// </summary>
		public int GetVisibleCount()
		{
			int count = 0;
			foreach ( DockablePaneBase pane in this )
			{
				if ( pane.IsVisible )
					count++;
			}
			return count;
		}

		/// <summary>
		/// Returns the enumerator used to iterate through the collection
		/// </summary>
		public DockablePaneBaseEnumerator GetEnumerator()
		{
			return new DockablePaneBaseEnumerator( this );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		internal void InitControl( UltraDockManager manager, DockableGroupPane group )
		{
			this.group = group;

			if ( manager == this.manager )
				return;

			this.manager = manager;

			foreach ( DockablePaneBase pane in this )
				pane.InitControl( manager );
		}

		/// <summary>
		/// Creates an array of the panes.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new DockablePaneBase[ this.Count ];
		}

		/// <summary>
		/// Passes a change of a child pane on to the listeners of the collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source is DockablePaneBase )
				this.NotifyPropChange( PropertyIds.Panes, propChange );
		}

		// The group is told before and after, and the manager once the pane is in place, so a pane
		// that moves between groups is set up for its new place.
		private int InternalInsertPane( DockablePaneBase pane, int index )
		{
			if ( null == pane )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_27") );

			if ( index > this.Count )
				index = this.Count;
			else if ( index < 0 )
				index = 0;

			if ( this.Contains( pane ) )
				return this.IndexOf( pane );

			if ( null != pane.Manager && null != this.manager && pane.Manager != this.manager )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_5") );

			this.InternalInsert( index, pane );
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.group )
				this.group.ItemAdded( pane );

			if ( null != this.manager )
				this.manager.PaneAdded( pane );

			return index;
		}

		private void InternalRemovePane( DockablePaneBase pane )
		{
			if ( null != this.group )
				this.group.ItemRemoving( pane );

			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( pane );

			if ( null != this.manager )
				this.manager.PaneRemoved( pane );

			if ( null != this.group )
				this.group.ItemRemoved( pane );
		}

		#endregion Methods

		#region ISerializable Members

		/// <summary>
		/// Called by the serialization mechanism to persist the object.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[ i ] );

			this.SerializeTag( info );
		}

		#endregion ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( DockablePaneBase pane in this )
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion IDeserializationCallback Members
	}

	#region DockablePaneBaseEnumerator

	/// <summary>
	/// Provides the ability to iterate through a <see cref="DockablePanesCollection"/>.
	/// </summary>
	public class DockablePaneBaseEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of the <b>DockablePaneBaseEnumerator</b> class.
		/// </summary>
		/// <param name="collection">The collection to enumerate</param>
		public DockablePaneBaseEnumerator( DockablePanesCollection collection ) : base( collection ) { }

		/// <summary>
		/// Returns the current item in the enumerator.
		/// </summary>
		public DockablePaneBase Current
		{
			get { return (DockablePaneBase)((IEnumerator)this).Current; }
		}
	}

	#endregion DockablePaneBaseEnumerator
}
