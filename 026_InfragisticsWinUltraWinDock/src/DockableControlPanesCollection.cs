#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The collection of every <see cref="DockableControlPane"/> of an <see cref="UltraDockManager"/>,
	/// wherever the pane is docked.
	/// </summary>
	/// <seealso cref="UltraDockManager.ControlPanes"/>
	[ Serializable() ]
	public class DockableControlPanesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback, IEnumerable
	{
		#region Member Variables

		private int initialCapacity = 5;
		private UltraDockManager manager;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public DockableControlPanesCollection()
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected DockableControlPanesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Value is DockableControlPane )
				{
					DockableControlPane pane = (DockableControlPane)Utils.DeserializeProperty( entry, typeof( DockableControlPane ), null );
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
		/// Returns false; panes may be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Retrieves the control pane at the specified index
		/// </summary>
		public DockableControlPane this[ int index ]
		{
			get { return base.GetItem( index ) as DockableControlPane; }
		}

		/// <summary>
		/// Retrieves a control pane by its key.
		/// </summary>
		public DockableControlPane this[ string key ]
		{
			get { return this.GetItem( key ) as DockableControlPane; }
		}

		/// <summary>
		/// Returns the initial capacity for the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		// Panes inherited from a base form's manager are written by that form, not this one.
		internal int SerializablePaneCount
		{
			get
			{
				int count = 0;
				foreach ( DockableControlPane pane in this )
				{
					if ( null == this.manager || !this.manager.IsInheritedPane( pane ) )
						count++;
				}
				return count;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds a control pane and returns its index.
		/// </summary>
		public int Add( DockableControlPane pane )
		{
			if ( null == pane )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_27") );

			if ( this.Contains( pane ) )
				return this.IndexOf( pane );

			int index = this.InternalAdd( pane );
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.manager )
				pane.InitControl( this.manager );

			this.NotifyPropChange( PropertyIds.ControlPanes );
			return index;
		}

		/// <summary>
		/// Removes a control pane; the manager takes it out of its group and drops its window.
		/// </summary>
		public void Remove( DockableControlPane pane )
		{
			if ( !this.Contains( pane ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_22") );

			this.InternalRemovePane( pane );
			this.NotifyPropChange( PropertyIds.ControlPaneRemoved );
		}

		/// <summary>
		/// Removes all the control panes.
		/// </summary>
		public void Clear()
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.InternalRemovePane( this[ i ] );

			this.NotifyPropChange( PropertyIds.ControlPaneClear );
		}

		private void InternalRemovePane( DockableControlPane pane )
		{
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( pane );

			if ( null != this.manager )
				this.manager.ControlPaneRemoved( pane );
		}

		/// <summary>
		/// Returns the enumerator used to iterate through the collection
		/// </summary>
		public DockableControlPaneEnumerator GetEnumerator()
		{
			return new DockableControlPaneEnumerator( this );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		internal void InitControl( UltraDockManager manager )
		{
			if ( manager == this.manager )
				return;

			this.manager = manager;

			foreach ( DockableControlPane pane in this )
				pane.InitControl( manager );
		}

		// After a layout is loaded the panes stand in the order they had when it was saved; panes
		// the layout did not know keep their order after them.
		internal void SortSerializedControlPanes()
		{
			ArrayList panes = new ArrayList( this.All );
			ArrayList known = new ArrayList();
			ArrayList unknown = new ArrayList();

			foreach ( DockableControlPane pane in panes )
			{
				if ( pane.SerializedControlPaneIndex >= 0 )
					known.Add( pane );
				else
					unknown.Add( pane );
			}

			known.Sort( new SerializedIndexComparer() );

			this.InternalClear();

			foreach ( DockableControlPane pane in known )
				this.InternalAdd( pane );

			foreach ( DockableControlPane pane in unknown )
				this.InternalAdd( pane );
		}

		private class SerializedIndexComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				return ((DockableControlPane)x).SerializedControlPaneIndex.CompareTo( ((DockableControlPane)y).SerializedControlPaneIndex );
			}
		}

		/// <summary>
		/// Creates an array of the control panes.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new DockableControlPane[ this.Count ];
		}

		/// <summary>
		/// Passes a change of a control pane on to the listeners of the collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source is DockableControlPane )
				this.NotifyPropChange( PropertyIds.ControlPanes, propChange );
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
			{
				if ( null == this.manager || !this.manager.IsInheritedPane( this[ i ] ) )
					Utils.SerializeProperty( info, i.ToString(), this[ i ] );
			}

			this.SerializeTag( info );
		}

		#endregion ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			foreach ( DockableControlPane pane in this )
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion IDeserializationCallback Members
	}

	#region DockableControlPaneEnumerator

	/// <summary>
	/// Provides the ability to iterate through a <see cref="DockableControlPanesCollection"/>.
	/// </summary>
	public class DockableControlPaneEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of the <b>DockableControlPaneEnumerator</b> class.
		/// </summary>
		/// <param name="collection">The collection to enumerate</param>
		public DockableControlPaneEnumerator( DockableControlPanesCollection collection ) : base( collection ) { }

		/// <summary>
		/// Returns the current item in the enumerator.
		/// </summary>
		public DockableControlPane Current
		{
			get { return (DockableControlPane)((IEnumerator)this).Current; }
		}
	}

	#endregion DockableControlPaneEnumerator
}
