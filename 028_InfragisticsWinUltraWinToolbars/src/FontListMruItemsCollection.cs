using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The fonts a <see cref="FontListTool"/> used most recently, most recent first. The tool's font editor shows them at the
	/// top of its list and hands them back when it is done.
	/// </summary>
	[Serializable]
	public class FontListMruItemsCollection : SubObjectBase, ISerializable, IEnumerable
	{
		#region Member Variables

		private FontListTool owningTool;
		private ArrayList items = new ArrayList();

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of this collection.
		/// </summary>
		/// <param name="owningTool">The tool that owns this collection.</param>
		public FontListMruItemsCollection( FontListTool owningTool )
		{
			this.owningTool = owningTool;
		}

		/// <summary>
		/// Deserialization constructor: each item was written under its index.
		/// </summary>
		protected FontListMruItemsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "Tag" )
					this.DeserializeTag( entry );
				else
					this.items.Add( Utils.DeserializeProperty( entry, typeof( string ), null ) );
			}
		}

		#endregion Constructor

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.items.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this.items[ i ] );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );
		}

		#endregion ISerializable Members

		#region Properties

		/// <summary>
		/// The number of fonts in the list.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// The font at the index.
		/// </summary>
		public object this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		/// <summary>
		/// Returns or sets all the fonts of the list at once.
		/// </summary>
		public object[] All
		{
			get { return this.items.ToArray(); }
			set
			{
				this.items.Clear();

				if ( value != null )
					this.items.AddRange( value );

				this.NotifyPropChange( PropertyIds.MruItems );
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds a font at the end of the list.
		/// </summary>
		public void Add( object item )
		{
			this.items.Add( item );
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		/// <summary>
		/// Empties the list.
		/// </summary>
		public void Clear()
		{
			if ( this.items.Count == 0 )
				return;

			this.items.Clear();
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		/// <summary>
		/// Returns an enumerator of the fonts.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		/// <summary>
		/// Called when the collection is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.owningTool = null;
			base.OnDispose();
		}

		#endregion Methods
	}
}
