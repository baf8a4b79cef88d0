using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base subobject class that also exposes a Key property.
	/// </summary>
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObjectEx, IKeyedSubObject
	{
		private string key;
		private string keyLowercaseInterned;
		private KeyedSubObjectsCollectionBase primaryCollection;

		/// <summary>
		/// Initializes a new instance of a <see cref="KeyedSubObjectBase"/> object.
		/// </summary>
		protected KeyedSubObjectBase() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of a <see cref="KeyedSubObjectBase"/> object with an explicitly assigned key.
		/// </summary>
		/// <param name="key">A string containing the key of the object to be created.</param>
		protected KeyedSubObjectBase(string key) : base()
		{
			this.key = key;
		}
		
		/// <summary>
		/// Gets or sets the key for this object.
		/// </summary>
		[LocalizedDescription("LD_KeyedSubObjectBase_P_Key")]
		[MergableProperty(false)]
		public virtual string Key
		{
			get
			{
				// A null key reads as empty, so Key never returns null.
				if ( null == this.key )
					this.key = string.Empty;

				return this.key;
			}
			set
			{
				// Compared before the empty default is applied, so setting "" on a null key still
				// goes through validation and notification.
				if ( !object.Equals( this.key, value ) )
				{
					if ( null != this.primaryCollection )
					{
						// Validation runs before the change is reported to the collection, and
						// either may throw before the key is stored.
						this.primaryCollection.ValidateKey( value, this );
						this.primaryCollection.OnKeyChanging( this, this.key, value );
					}

					this.key = value;
					// Cleared so the lowercase form is rebuilt from the new key on next read.
					this.keyLowercaseInterned = null;

					this.NotifyPropChange( NotifyId.Key );
				}
			}
		}

		/// <summary>
		/// Returns true if the Key is to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerializeKey()
		{
			// Key never returns null, so this is true only for a non-empty key.
			string key = this.Key;
			return key != null && key.Length > 0;
		}

		/// <summary>
		/// Resets the key to a null string.
		/// </summary>
		public virtual void ResetKey()
		{
			// After this Key reads back as an empty string.
			this.Key = null;
		}

		
		#region PrimaryCollection

		/// <summary>
		/// Gets or sets the primary collection to which this object belongs.
		/// </summary>
		protected KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get 
			{ 
				return this.primaryCollection;
			}
			set
			{
				this.primaryCollection = value;
			}
		}
		#endregion //PrimaryCollection

		#region OnRemovedFromCollection

		/// <summary>
		/// Method that is invoked when the object is removed from the associated collection.
		/// </summary>
		/// <param name="primaryCollection">The primary collection instance from which the object was removed.</param>
		protected virtual void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			// Only the owning collection can clear the link; removal from any other collection is
			// ignored.
			if ( this.primaryCollection == primaryCollection )
				this.primaryCollection = null;
		}
		#endregion //OnRemovedFromCollection

		#region OnAddedToCollection

		/// <summary>
		/// Method that is invoked when the object is added to the associated collection.
		/// </summary>
		/// <param name="primaryCollection">The primary collection instance in which the object was added.</param>
		protected virtual void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			// make sure we don't wind up with a second association
			//
			if ( this.primaryCollection == null )
				this.primaryCollection = primaryCollection;
		}
		#endregion //OnAddedToCollection

		


        #region IKeyedSubObjectEx Members

        string IKeyedSubObjectEx.KeyLowercaseInterned
        {
            get { return this.KeyLowercaseInterned; }
        }

        void IKeyedSubObject.OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
        {
            this.OnAddedToCollection(primaryCollection);
        }

        void IKeyedSubObject.OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
        {
            this.OnRemovedFromCollection( primaryCollection );
        }
        #endregion // IKeyedSubObjectEx Members


		/// <summary>
		/// Causes the key to be reinterned.
		/// </summary>
		protected void ResetInternedKey()
		{
			// For subclasses whose Key override changes the result without going through the base
			// setter.
			this.keyLowercaseInterned = null;
		}

		/// <summary>
		/// Returns the string key but lowercased and interned. This is the version used for optimized key comparisons and comparisons.
		/// </summary>
		protected virtual string KeyLowercaseInterned
		{
			get
			{
				if ( null != this.keyLowercaseInterned )
					return this.keyLowercaseInterned;

				string key = this.Key;

				// An empty key is returned as is and not cached, so it is checked again on each
				// read.
				if ( null == key || key.Length < 1 )
					return key;

				// Interning gives one shared instance per lowercase key, so keys that differ only
				// in case compare by reference; lowering uses the invariant culture so the result
				// does not depend on the current culture.
				this.keyLowercaseInterned = string.Intern( key.ToLower(System.Globalization.CultureInfo.InvariantCulture) );
				return this.keyLowercaseInterned;
			}
		}
	}
}
