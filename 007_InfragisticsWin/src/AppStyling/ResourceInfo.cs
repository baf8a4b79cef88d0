using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win.AppStyling.Runtime;

using FormatException = System.FormatException;
using InvalidOperationException = System.InvalidOperationException;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// This AppearanceInfo derived class holds appearance data and is used in certain collections
	/// of a StyleLibrary.
	/// </summary>
	internal class ResourceInfo : AppearanceInfo
	{
		#region State

		/// <summary>
		/// The XML data of this resource. If we are not parsing the style library in "lazy load" mode, 
		/// this may be null.
		/// </summary>
		private string unparsedValue;

		/// <summary>
		/// The StyleLibrary that owns this resource. This may be null if the resource hasn't been
		/// added to the StyleLibrary's resource collection.
		/// </summary>
		private StyleLibraryInfo owner;

		#endregion State

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="ResourceInfo"/>.
		/// </summary>
		/// <param name="owner">The StyleLibrary that owns the new resource. This may be null if 
		/// the resource hasn't been added to the StyleLibrary's resource collection.</param>
		internal ResourceInfo(StyleLibraryInfo owner)
		{
			// Owner may be null, but CopyToClipboard dereferences it.
			this.owner = owner;
		}

		#endregion Constructors

		#region Internal/Public Methods

		/// <summary>
		/// This method is called from the ResourceAppearanceCollection.InternalAdd to duplicate the ResourceAppearance
		/// when a ResourceAppearance is being added to a different ResourceAppearanceCollection then was owning it
		/// originally.
		/// </summary>
		/// <param name="owner">The new owner.</param>
		internal ResourceInfo Clone(StyleLibraryInfo owner)
		{
			// The clone always carries unparsed XML, so it parses lazily against its new owner.
			ResourceInfo instance = new ResourceInfo( owner );
			instance.unparsedValue = this.unparsedValue;

			// If this resource was already parsed, its contents are first serialized into a
			// resource element.
			if (instance.unparsedValue == null)
			{
				StringBuilder builder = new StringBuilder();
				XmlTextWriter writer = new XmlTextWriter(new StringWriter(builder));
				writer.WriteStartElement("resource");
				this.SaveContents(writer);
				writer.WriteEndElement();
				writer.Close();
				instance.unparsedValue = builder.ToString();
			}

			return instance;
		}

		/// <summary>
		/// Serializes the resource appearance as XML to the clipboard.
		/// </summary>
		/// <returns>True if it completed successfully.</returns>
		internal bool CopyToClipboard()
		{
			string resourceName = owner.GetResourceName(this);

			StringBuilder builder = new StringBuilder();
			TextWriter sw = new StringWriter(builder);
			XmlTextWriter writer = new XmlTextWriter(sw);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			StyleSaveInfo saveInfo = new StyleSaveInfo(writer, false, StyleLibraryCategories.All, false);
			this.Save(saveInfo, resourceName);
			writer.WriteEndDocument();
			sw.Close();
			string saveString = builder.ToString();

			try
			{
				// Uses a custom clipboard format name; GetFormat registers it if it does not exist
				// yet.
				DataFormats.Format cf = System.Windows.Forms.DataFormats.GetFormat("AppStyling Resource");

				IDataObject data = new DataObject(cf.Name, saveString);

				Utilities.CopyToClipboard(data, true);

				return true;
			}
			catch (Exception)
			{
				// Any clipboard failure is reported as false instead of propagating.
				return false;
			}
		}

		/// <summary>
		/// Creates a new ResourceAppearance from the data in the specified XmlReader.
		/// </summary>
		/// <param name="reader">The XmlReader to read data from.</param>
		/// <param name="parseInfo">Context information for the parse operation.</param>
		internal static ResourceInfo Create(XmlReader reader, StyleParseInfo parseInfo)
		{
			// Without a name attribute, ResourceName is cleared, the element is skipped, and null
			// tells the caller to ignore it.
			if (reader.AttributeCount == 0 || !reader.MoveToAttribute("name"))
			{
				parseInfo.ResourceName = null;
				reader.Skip();
				return null;
			}

			string name = reader.Value;

			// An empty name is skipped as well, but parseInfo.ResourceName keeps its previous
			// value.
			if (name == null || name.Length == 0)
			{
				reader.Skip();
				return null;
			}

			parseInfo.ResourceName = name;
			ResourceInfo resource = new ResourceInfo(parseInfo.Library);
			// Returns from the name attribute to the element node before its content is read.
			reader.MoveToElement();

			switch (parseInfo.LoadOption)
			{
				case StyleLoadOption.ValidateAndStore:
					AppearanceInfo.LoadContents(reader, parseInfo, resource, "resource");
					// After parsing, the reader may sit on the closing tag or on an empty element.
					// Reading once moves it to the next sibling.
					if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "resource")
						reader.Read();
					else if (reader.NodeType == XmlNodeType.Element && reader.IsEmptyElement && reader.LocalName == "resource")
						reader.Read();

					break;
				case StyleLoadOption.None:
				case StyleLoadOption.ValidateAndDiscard:
				default:
					// ReadOuterXml consumes the whole element, which is kept for EnsureParsed to
					// parse later. An empty result is stored as null.
					resource.unparsedValue = reader.ReadOuterXml();
					if (resource.unparsedValue != null && resource.unparsedValue.Length == 0)
						resource.unparsedValue = null;
					else if (parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard)
					{
						// If we are in validate and discard mode then 
						// call the LoadContents method to ensure that the
						// xml packet is valid. We won't store the parsed data;
						// the unparsed data is kept.
						resource.LoadContents(parseInfo);
					}
					break;
			}
			
			return resource;
		}

		/// <summary>
		/// Ensures that the unparsed data in the resource appearance has been parsed.
		/// </summary>
		/// <param name="name">The name of this resource.</param>
		internal void EnsureParsed(string name)
		{
			// Parsing uses StyleLoadOption.None, so malformed data does not throw here.
			if (this.unparsedValue != null)
			{
				StyleParseInfo parseInfo = new StyleParseInfo(StyleLoadOption.None, this.owner);
				parseInfo.ResourceName = name;

				this.LoadContents(parseInfo);
			}
		}
		#endregion Internal/Public Methods

		#region Private Methods

		/// <summary>
		/// Parses the unparsed data in the resource appearance.
		/// </summary>
		/// <param name="parseInfo">Context information for the parse operation.</param>
		private void LoadContents(StyleParseInfo parseInfo)
		{
			XmlParserContext context = new XmlParserContext(null, null, "resource", null, null, null, null, null, XmlSpace.None);
			// Parses the stored outer XML as an element fragment.
			XmlTextReader reader = new XmlTextReader(this.unparsedValue, XmlNodeType.Element, context);
			reader.MoveToContent();
			AppearanceInfo.LoadContents(reader, parseInfo, this, "resource");
			// In ValidateAndDiscard mode the parsed contents are dropped and the XML is kept.
			// Otherwise the XML is cleared and the parsed contents become the data.
			if (parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard)
			{
				this.DisposeContents();
			}
			else
			{
				this.unparsedValue = null;
			}
		}

		/// <summary>
		/// Saves the contents of this AppearanceInfo to the specified XmlWriter.
		/// </summary>
		/// <param name="saveInfo">The save context information.</param>
		/// <param name="name">The name of the resource.</param>
		protected internal override void Save(StyleSaveInfo saveInfo, string name)
		{
			XmlWriter writer = saveInfo.Writer;
			// Must run before SaveContents, or lazily loaded data would be written out empty.
			this.EnsureParsed(name);

			writer.WriteStartElement("resource");
			writer.WriteAttributeString("name", name);

			this.SaveContents(writer);

			writer.WriteEndElement();
		}
		#endregion Private Methods
	}
}
