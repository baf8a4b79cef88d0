using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
    /// <summary>
    /// Identifies a subobject which has been destroyed
    /// </summary>
    /// <param name="notifier">Object being destroyed, which is sending the notification</param>
    public delegate void SubObjectDisposedEventHandler (SubObjectBase notifier);


    /// <summary>
    /// Identifies a property change
    /// </summary>
    /// <param name="propChange">PropChange object that stores identification of the object, the property being changed, the old and new values and other useful information</param>
    public delegate  void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	/// <summary>
	/// Base class for sub objects that notify their listeners of property changes and of their disposal.
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase : DisposableObject
	{
		#region NotifyId

		/// <summary>
		/// Property ids notified by the shared base classes themselves.
		/// </summary>
		public enum NotifyId
		{
			/// <summary>
			/// The <see cref="KeyedSubObjectBase.Key"/> has changed.
			/// </summary>
			Key,

			/// <summary>
			/// The layout of the parent object has changed.
			/// </summary>
			ParentLayoutChanged,
		}

		#endregion //NotifyId

		#region Member Variables

		/// <summary>
		/// Holds the value of the <see cref="Tag"/> property.
		/// </summary>
		protected object tagValue;

		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChanged;

		[NonSerialized]
		private SubObjectDisposedEventHandler subObjectDisposed;

		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="SubObjectBase"/> class.
		/// </summary>
		protected SubObjectBase()
		{
		}

		#endregion //Constructor

		#region Events

		/// <summary>
		/// Occurs when a property of this object, or of one of its sub objects, has changed.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged = (SubObjectPropChangeEventHandler)Delegate.Combine( this.subObjectPropChanged, value ); }
			remove { this.subObjectPropChanged = (SubObjectPropChangeEventHandler)Delegate.Remove( this.subObjectPropChanged, value ); }
		}

		/// <summary>
		/// Occurs when this object is disposed.
		/// </summary>
		public event SubObjectDisposedEventHandler SubObjectDisposed
		{
			add { this.subObjectDisposed = (SubObjectDisposedEventHandler)Delegate.Combine( this.subObjectDisposed, value ); }
			remove { this.subObjectDisposed = (SubObjectDisposedEventHandler)Delegate.Remove( this.subObjectDisposed, value ); }
		}

		#endregion //Events

		#region Tag

		/// <summary>
		/// Gets or sets an object that contains data to associate with this object.
		/// </summary>
		public virtual object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>
		/// Returns true if the <see cref="Tag"/> holds a value.
		/// </summary>
		protected internal bool ShouldSerializeTag()
		{
			return this.tagValue != null;
		}

		/// <summary>
		/// Clears the <see cref="Tag"/>.
		/// </summary>
		protected internal void ResetTag()
		{
			this.tagValue = null;
		}

		/// <summary>
		/// Adds the <see cref="Tag"/> under the name "Tag" when it holds a value that can be serialized.
		/// </summary>
		protected void SerializeTag( SerializationInfo info )
		{
			this.SerializeTag( info, "Tag" );
		}

		/// <summary>
		/// Adds the <see cref="Tag"/> under the specified name when it holds a value that can be serialized.
		/// </summary>
		protected void SerializeTag( SerializationInfo info, string name )
		{
			if ( this.ShouldSerializeTag() )
				Utils.SerializeObjectProperty( info, name, this.tagValue );
		}

		/// <summary>
		/// Restores the <see cref="Tag"/> from a serialization entry.
		/// </summary>
		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tagValue = Utils.DeserializeObjectProperty( entry );
		}

		/// <summary>
		/// Restores the <see cref="Tag"/> from the value stored under the specified name.
		/// </summary>
		protected void DeserializeTag( SerializationInfo info, string name )
		{
			this.tagValue = Utils.DeserializeObjectProperty( info, name );
		}

		#endregion //Tag

		#region Notifications

		/// <summary>
		/// Returns a handler that calls <see cref="OnSubObjectPropChanged"/>; hook it to the
		/// <see cref="SubObjectPropChanged"/> event of the sub objects this object listens to.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when a sub object this object listens to has changed.
		/// </summary>
		/// <param name="propChange">Describes the change.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>
		/// Called when a property of this object has changed, before the listeners are notified.
		/// </summary>
		/// <param name="propChange">Describes the change.</param>
		protected virtual void OnObjectPropChanged( PropChangeInfo propChange )
		{
		}

		/// <summary>
		/// Notifies the listeners that a property of this object has changed.
		/// </summary>
		/// <param name="propId">Identifies the property that has changed.</param>
		protected internal void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Notifies the listeners that a property of this object has changed because of another change.
		/// </summary>
		/// <param name="propId">Identifies the property that has changed.</param>
		/// <param name="trigger">The change that caused this one, or null.</param>
		protected internal void NotifyPropChange( Enum propId, PropChangeInfo trigger )
		{
			this.NotifyPropChange( new PropChangeInfo( this, propId, trigger ) );
		}

		/// <summary>
		/// Notifies the listeners of the specified change.
		/// </summary>
		/// <param name="propChange">Describes the change.</param>
		protected internal void NotifyPropChange( PropChangeInfo propChange )
		{
			this.OnObjectPropChanged( propChange );

			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;

			if ( handler != null )
				handler( propChange );
		}

		#endregion //Notifications

		#region OnDispose

		/// <summary>
		/// Notifies the <see cref="SubObjectDisposed"/> listeners, then drops all listeners.
		/// </summary>
		protected override void OnDispose()
		{
			SubObjectDisposedEventHandler handler = this.subObjectDisposed;

			if ( handler != null )
				handler( this );

			this.subObjectDisposed = null;
			this.subObjectPropChanged = null;
		}

		#endregion //OnDispose
	}
}
