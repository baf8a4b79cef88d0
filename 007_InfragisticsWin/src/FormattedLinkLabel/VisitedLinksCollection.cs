using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Determines which links have been visited through the UltraFormattedLinkLabel
	/// control.
	/// </summary>
	public class VisitedLinksCollection : ICollection, IVisitedLinksManager
	{
		/// <summary>
		/// Created lazily and null means empty. Contains, Remove and Clear leave it null; Add,
		/// Count, enumeration and Save create it.
		/// </summary>
		private Hashtable table = null;

		/// <summary>
		/// Initializes a new instance of <see cref="VisitedLinksCollection"/>.
		/// </summary>
		public VisitedLinksCollection()
		{
		}

		/// <summary>
		/// Hashtable rejects null keys, so a null link reference is stored under this sentinel.
		/// Every instance is equal and hashes to 0, so a sentinel read back by deserialization,
		/// which is a different object, still matches Val.
		/// </summary>
		[Serializable]
		private sealed class NullLinkRef
		{
			private static NullLinkRef val = null;

			private NullLinkRef()
			{
			}

			public override bool Equals( object o )
			{
				return o is NullLinkRef;
			}

			public override int GetHashCode()
			{
				return 0;
			}

			internal static NullLinkRef Val
			{
				get 
				{
					if ( val == null )
						val = new NullLinkRef();
					return val;
				}
			}
		}

		#region Properties (private)

		private Hashtable Table
		{
			get
			{
				if ( this.table == null )
					this.table = new Hashtable();
				return this.table;
			}
		}

		#endregion //Properties (private)

		#region Methods (private)

		private static object GetKey( string linkRef )
		{
			if ( linkRef == null )
				return NullLinkRef.Val;
			else
				return linkRef;
		}

		#endregion //Methods (private)

		#region Methods (public)

		/// <summary>
		/// Adds a link reference to the collection.
		/// </summary>
		/// <param name="linkRef">
		/// The link reference, it corresponds to the "href" attribute in the
		/// controls text.
		/// </param>
		public void Add( string linkRef ) { this.Table[GetKey( linkRef )] = null; }
		/// <summary>
		/// Removes the specified link reference from the collection.
		/// </summary>
		/// <param name="linkRef">
		/// The link reference, it corresponds to the "href" attribute in the
		/// control's text.
		/// </param>
		public void Remove( string linkRef ) 
		{
			// Removing a link that is not present does nothing.
			object key = GetKey( linkRef );
			if ( this.table != null && this.table.ContainsKey( key ) )
				this.table.Remove( key );
		}
		/// <summary>
		/// Clears the entire collection.
		/// </summary>
		public void Clear() 
		{ 
			if ( this.table != null )
				this.table.Clear();
			// Dropping the table lets it be recreated on demand.
			this.table = null;
		}
		/// <summary>
		/// Checks to see if a specific link reference is in the collection.
		/// </summary>
		/// <param name="linkRef">
		/// The link reference, it corresponds to the "href" attribute in the
		/// control's text.
		/// </param>
		/// <returns>
		/// Returns <b>true</b> if the link reference is in the collection, otherwise
		/// <b>false</b> is returned.
		/// </returns>
		public bool Contains( string linkRef ) 
		{
			if ( this.table != null )
			{
				object key = GetKey( linkRef );
				return this.table.ContainsKey( key );
			}
			return false;
		}
		/// <summary>
		/// Returns an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public IEnumerator GetEnumerator() { return this.Table.GetEnumerator(); }

		#endregion //Methods (public)
		#region Methods (internal)

		//JJ 2/10/04 Part of UltraFormattedLinkLabel
		internal bool IsLinkVisited( string href )
		{
			return this.Contains( href );
		}

		/// <summary>
		/// Added note: External usage of this method is discouraged. Use the remaining methods of this class, when available.
		/// </summary>
		/// <param name="linkRef"></param>
		/// <param name="linkText"></param>
		/// <param name="context"></param>
		void IVisitedLinksManager.AddToVisitedList( string linkRef, string linkText, object context )
		{
			this.Add( linkRef );
		}

		/// <summary>
		/// Added note: External usage of this method is discouraged. Use the remaining methods of this class, when available.
		/// </summary>
		/// <param name="linkRef"></param>
		/// <param name="linkText"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		bool IVisitedLinksManager.IsLinkVisited( string linkRef, string linkText, object context )
		{
			return this.Contains( linkRef );
		}
		#endregion //Methods (internal)

		#region ICollection implementation
		/// <summary>
		/// Retrieves the number of links in the collection.
		/// </summary>
		public int Count { get { return this.Table.Count; } }

		/// <summary>
		/// Items are DictionaryEntry pairs. Keys are link strings or the null sentinel, and Add
		/// stores null values.
		/// </summary>
		void ICollection.CopyTo( Array arr, int startIndex ) { this.Table.CopyTo( arr, startIndex ); }
		bool ICollection.IsSynchronized { get { return this.Table.IsSynchronized; } }
		object ICollection.SyncRoot { get { return this.Table.SyncRoot; } }
		#endregion //ICollection implementation

        #region Methods (public)
        #region Load/Save
        /// <summary>
		/// Deserializes the state of a <see cref="VisitedLinksCollection"/>
		/// from the specified stream.
		/// </summary>
		/// <param name="stream">The source of the persisted state.</param>
		public void LoadFromBinary( Stream stream ) { this.Load( stream, false ); }
		/// <summary>
		/// Deserializes the state of a <see cref="VisitedLinksCollection"/>
		/// from the specified file.
		/// </summary>
		/// <param name="filename">The file containing the persisted state.</param>
		public void LoadFromBinary( string filename ) { this.Load( filename, false ); }
		/// <summary>
		/// Deserializes the state of a <see cref="VisitedLinksCollection"/>
		/// from the specified stream.
		/// </summary>
		/// <param name="stream">The source of the persisted state.</param>
		public void LoadFromXml( Stream stream ) { this.Load( stream, true ); }
		/// <summary>
		/// Deserializes the state of a <see cref="VisitedLinksCollection"/>
		/// from the specified file.
		/// </summary>
		/// <param name="filename">The file containing the persisted state.</param>
		public void LoadFromXml( string filename ) { this.Load( filename, true ); }

		/// <summary>
		/// Serializes the state of a <see cref="VisitedLinksCollection"/>
		/// to the specified stream.
		/// </summary>
		/// <param name="stream">The destination of the persisted state.</param>
		public void SaveAsBinary( Stream stream ) { this.Save( stream, false ); }
		/// <summary>
		/// Serializes the state of a <see cref="VisitedLinksCollection"/>
		/// to the specified file.
		/// </summary>
		/// <param name="filename">The file which will contain the persisted state.</param>
		public void SaveAsBinary( string filename ) { this.Save( filename, false ); }
		/// <summary>
		/// Serializes the state of a <see cref="VisitedLinksCollection"/>
		/// to the specified stream.
		/// </summary>
		/// <param name="stream">The destination of the persisted state.</param>
		public void SaveAsXml( Stream stream ) { this.Save( stream, true ); }
		/// <summary>
		/// Serializes the state of a <see cref="VisitedLinksCollection"/>
		/// to the specified file.
		/// </summary>
		/// <param name="filename">The file which will contain the persisted state.</param>
		public void SaveAsXml( string filename ) { this.Save( filename, true ); }

		#endregion //Load/Save
		#endregion //Methods (public)

		#region Methods (private static)

		/// <summary>
		/// Serializes the supplied <see cref="VisitedLinksCollection"/> to the specified file.
		/// </summary>
		/// <param name="fileName">The fully qualified name of the file to serialize the <see cref="VisitedLinksCollection"/> to.</param>
		/// <param name="xml"><b>true</b> to serialize as XML, <b>false</b> to serialize in binary.</param>
		private void Save( string fileName, bool xml )
		{
			// FileMode.Create replaces any existing file.
			FileStream fs = new FileStream( fileName, FileMode.Create, FileAccess.Write );
			try
			{
				this.Save( fs, xml );
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Serializes the supplied <see cref="VisitedLinksCollection"/> to the specified stream.
		/// </summary>
		/// <param name="stream">The stream to serialize to.</param>
		/// <param name="xml"><b>true</b> to serialize to XML, <b>false</b> to serialize in binary.</param>
		private void Save( Stream stream, bool xml )
		{
			if ( stream == null )
				throw new ArgumentNullException( SR.GetString( null, "LE_V2_Exception_39" ), SR.GetString( null, "LE_V2_Exception_40" ) );

			IFormatter formatter = CreateFormatter( xml );
			ObjectStreamer streamer = new ObjectStreamer( "Infragistics.Win", 4 );
			IDictionary dict = streamer.Dictionary;		

			// The table is written only when it is non-empty. Loading such data leaves the
			// collection empty.
			if( this.Table.Count > 0 )
				dict.Add( "Table", this.Table );

			formatter.Serialize( stream, streamer );
		}

		/// <summary>
		/// Deserializes the supplied <see cref="VisitedLinksCollection"/> from the specified file.
		/// </summary>
		/// <param name="fileName">The fully qualified name of the file to deserialize the <see cref="VisitedLinksCollection"/> from.</param>
		/// <param name="xml"><b>true</b> to deserialize as XML, <b>false</b> to deserialize in binary.</param>
		private void Load( string fileName, bool xml )
		{
			FileStream fs = new FileStream( fileName, FileMode.Open, FileAccess.Read );
			try
			{
				this.Load( fs, xml );
			}
			finally
			{
				fs.Close();
			}
		}

		/// <summary>
		/// Deserializes the supplied <see cref="VisitedLinksCollection"/> from the specified stream.
		/// </summary>
		/// <param name="stream">The stream to deserialize from.</param>
		/// <param name="xml"><b>true</b> to deserialize from XML, <b>false</b> to deserialize in binary.</param>
		private void Load( Stream stream, bool xml )
		{
			if ( stream == null )
				throw new ArgumentNullException( SR.GetString( null, "LE_V2_Exception_39" ), SR.GetString( null, "LE_V2_Exception_40" ) );

			IFormatter formatter = CreateFormatter( xml );
			// Type lookup during deserialization goes through this binder.
			formatter.Binder = new Infragistics.Win.Serialization.Binder();
			ObjectStreamer streamer = formatter.Deserialize( stream ) as ObjectStreamer;
			
			// The old contents are cleared only after Deserialize returns, so a throw while
			// reading leaves them intact.
			this.Clear();

			Hashtable table = null;
			foreach( System.Collections.DictionaryEntry entry in streamer.Dictionary )
			{
				// Entries that are not SerializationEntry, or that have any name other than
				// "Table", are ignored.
				if( !( entry.Value is SerializationEntry ) )
					continue;

				SerializationEntry serializationEntry = (SerializationEntry)entry.Value;
				
				switch( serializationEntry.Name )
				{
					case "Table":
						table = (Hashtable)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serializationEntry, typeof( Hashtable ), null );
						break;
				}
			}
			if( table != null )
				foreach( System.Collections.DictionaryEntry entry in table )
					this.Table.Add( entry.Key, entry.Value );
		}

		/// <summary>
		/// Creates the serialization formatter.
		/// </summary>
		/// <param name="xml">A valued indicating whether the formatter should be for XML or binary.</param>
		/// <returns></returns>
		private static IFormatter CreateFormatter( bool xml )
		{
			// Simple assembly style writes assembly names without version information, for both
			// the SOAP and binary formats.
			if ( xml )
			{
				SoapFormatter soapFormatter = new SoapFormatter();
				soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return soapFormatter;
			}
			else
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return binaryFormatter;
			}
		}
		#endregion //Methods (private static)
	}
}
