using System;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The annotation section of a style library.
	/// </summary>
	internal class StyleLibraryMetadata
	{
		#region State

		private string author;
		private string description;
		private string copyright;
		/// <summary>
		/// Held as an object so that null can mean no date was loaded or set; the getters cast it
		/// back to DateTime.
		/// </summary>
		private object lastModifiedUtc;
		private string version;
		private string permittedUsage;
		#endregion State

		#region Properties

		internal string Author
		{
			get { return this.author; }
			set { this.author = value; }
		}

		internal string Copyright
		{
			get { return this.copyright; }
			set { this.copyright = value; }
		}

		internal string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		internal DateTime LastModifiedLocal
		{
			get
			{
				// DateTime.MinValue stands for "no date" to callers.
				if (this.lastModifiedUtc == null)
					return DateTime.MinValue;
				return ((DateTime)this.lastModifiedUtc).ToLocalTime();
			}
		}

		/// <summary>
		/// Gets the last date/time the library was modified in UTC.
		/// </summary>
		private DateTime LastModifiedUTC
		{
			get
			{
				// Falls back to the current UTC time when unset. Save reads this only after its
				// own null check.
				if (this.lastModifiedUtc == null)
					return DateTime.UtcNow;
				return (DateTime)this.lastModifiedUtc;
			}
		}

        // Added permittedUsage tag under the annotation element.
        //
		internal string PermittedUsage
		{
			get { return this.permittedUsage; }
			set { this.permittedUsage = value; }
		}

		internal string Version
		{
			get { return this.version; }
			set { this.version = value; }
		}

		#endregion Properties

		#region Methods

		internal StyleLibraryMetadata Clone()
		{
			// Shallow copy: the clone shares the same string references, and its fields can then
			// be changed independently.
			return (StyleLibraryMetadata)this.MemberwiseClone();
		}

		internal void Load( System.Xml.XmlReader reader, StyleParseInfo parseInfo )
		{
			// A self-closing <annotation/> has no children and no end tag, so reading further
			// would run into the parent's content.
			if ( reader.LocalName == "annotation" && reader.IsEmptyElement )
				return;

			reader.MoveToElement();
			while ( reader.Read() )
			{
				if ( reader.LocalName == "annotation" && reader.NodeType == System.Xml.XmlNodeType.EndElement )
					break;

				// Empty child elements and end tags are skipped, so an element like <author/>
				// leaves the field's previous value unchanged.
				if ( !reader.IsEmptyElement && reader.NodeType != System.Xml.XmlNodeType.EndElement )
				{
					switch ( reader.LocalName )
					{
						case "author":
							ReadString( reader, ref this.author );
							break;
                        // Added permittedUsage tag under the annotation element.
                        //
                        case "permittedUsage":
                            ReadString( reader, ref this.permittedUsage );
                            break;
						case "lastModified":
							// The text is passed to parseInfo for parsing and stored as returned,
							// even if that result is null.
							string lastModifiedUtc = reader.ReadString();
							this.lastModifiedUtc = parseInfo.ParseDateTime( lastModifiedUtc );
							continue;
						case "copyright":
							ReadString( reader, ref this.copyright );
							break;
						case "description":
							ReadString( reader, ref this.description );
							break;
						case "version":
							ReadString( reader, ref this.version );
							break;
						default:
							break;
					}
				}
			}
			
		}

		private static void ReadString( System.Xml.XmlReader reader, ref string target )
		{
			// Empty or null text leaves the target unchanged rather than clearing it.
			string s = reader.ReadString();
			if ( s != null && s.Length > 0 )
				target = s;
		}

		internal static bool ShouldSave( StyleSaveInfo saveInfo )
		{
			// The annotation section is always saved, whatever saveInfo holds.
			return true;
		}

		internal void Save( StyleSaveInfo saveInfo )
		{
			if (this.author != null)
				saveInfo.Writer.WriteElementString("author", StyleUtilities.ValueToXmlString(this.author));

			if (this.copyright != null)
				saveInfo.Writer.WriteElementString("copyright", StyleUtilities.ValueToXmlString(this.copyright));

			if (this.description != null)
				saveInfo.Writer.WriteElementString("description", StyleUtilities.ValueToXmlString(this.description));

			if (this.version != null)
				saveInfo.Writer.WriteElementString("version", StyleUtilities.ValueToXmlString(this.version));

            // Added permittedUsage tag under the annotation element.
            //
            if ( null != this.permittedUsage )
                saveInfo.Writer.WriteElementString( "permittedUsage", StyleUtilities.ValueToXmlString( this.permittedUsage ) );

			// The stamp is set before writing, so the saved file carries the time of this save.
			if (saveInfo.UpdateLastModifiedDate)
				this.lastModifiedUtc = DateTime.UtcNow;

			// The "s" sortable format writes yyyy-MM-ddTHH:mm:ss with no offset, for example
			// 2020-01-02T03:04:05.
			if (this.lastModifiedUtc != null)
				saveInfo.Writer.WriteElementString("lastModified", this.LastModifiedUTC.ToString("s", StyleUtilities.CultureInfo));
		}
		#endregion Methods
	}
}
