using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Provides a simple list of delegates. This class cannot be inherited.
	/// </summary>
	public sealed class EventHandlerDictionary : DisposableObject
	{
		#region Private Members

		private System.Collections.Specialized.HybridDictionary list;

		/// <summary>
		/// Only the starting size of the dictionary; it may grow past this.
		/// </summary>
		private int initialSize = 5;
		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the EventHandlerDictionary class.
		/// </summary>
		public EventHandlerDictionary( ) : base( )
		{
		}

		/// <summary>
		/// Initializes a new instance of the EventHandlerDictionary class with a non-standard initial size.
		/// </summary>
		public EventHandlerDictionary( int initialSize ) : base( )
		{
			this.initialSize = initialSize;
		}
		#endregion Constructor

		/// <summary>
		/// Adds a delegate to the list
		/// </summary>
		/// <param name="key">The key that uniquely identifies the event for which the handler is being added.</param>
		/// <param name="value">The delegate to add to the list.</param>
		public void AddHandler( object key, Delegate value )
		{
			// A missing key returns null from HybridDictionary, so the first handler for a key is
			// stored as is.
			Delegate d = this.List[ key ] as Delegate;

			if ( d == null )
				this.List[key] = value;
			else this.List[key] = Delegate.Combine( d, value );
		}

		/// <summary>
		/// Adds a list of delegates to the list
		/// </summary>
		public void AddHandlers( EventHandlerDictionary source )
		{
			if ( source.list == null )
				return;
			
			System.Collections.IDictionaryEnumerator e = source.list.GetEnumerator();

			while(e.MoveNext())
			{
				// Add throws if a key from source already exists here; existing handlers are not
				// combined with the copied ones.
				this.List.Add(e.Key, e.Value);	
			}
		}

		/// <summary>
		/// Removes a delegate from the list
		/// </summary>
		public void RemoveHandler( object key, Delegate value )
		{
			Delegate d = this.List[ key ] as Delegate;
			if( d != null )
				this.List[ key ] = Delegate.Remove( d, value );
		}

		/// <summary>
		/// Gets or sets a delegate in the list.
		/// </summary>
		public Delegate this[object key]
		{
			get
			{
				return this.List[key] as Delegate;
			}
			set
			{
				this.List[key] = value;
			}
		}

		// List property
		//
		// Encapsulates lazy instantiation and use of IDictionary that backs this object.
		//
		private System.Collections.Specialized.HybridDictionary List
		{
			get
			{
				if ( this.list == null )
					this.list = new System.Collections.Specialized.HybridDictionary( this.initialSize );
			
				return this.list;
			}
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.list != null )
			{
				this.list.Clear();
				// Dropping the dictionary lets List recreate an empty one if the object is used
				// after disposal.
				this.list = null;
			}
		}
		
	}
}
