/*
 * Holds an in-memory style library and reads and writes it as a styleLibrary XML document. The
 * library holds ordered style sets with a name lookup, named resources, color categories, a
 * component-to-style-set target map, a default style set, metadata and Office color scheme
 * settings. Loading goes through the stream constructor into Import, which fills the collections
 * and then repairs circular BasedOn chains and an unknown default style set, or throws instead
 * when the parse options allow exceptions. Editing methods keep the name table, BasedOn
 * references, the default name and the target map in step. Renames and removals of resources and
 * color categories are passed on to every style set and, for categories, to the resources.
 * StoreValue makes equal values share one instance across the library.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Text;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling
{
	internal class StyleLibraryInfo : IDisposable
	{
		#region MemberVars

		/// <summary>
		/// Keeps style sets in insertion order, which Save and index-based access rely on;
		/// styleSetsTable holds the same objects keyed by name and is kept in step by adds,
		/// removals, renames and Clone.
		/// </summary>
		private List<StyleSetInfo> styleSets = null;
		private StyleUtilities.StyleHashtable<string, StyleSetInfo> styleSetsTable = null;
		/// <summary>
		/// Maps each stored value to the first equal instance seen, for StoreValue; created in the
		/// constructor because StoreValue and Import use the field directly.
		/// </summary>
		private StyleUtilities.StyleHashtable<object,object> objectValueTable;
		private StyleUtilities.StyleHashtable<string, ResourceInfo> resourceTable = null;
		/// <summary>
		/// Keyed by component name with the targeting style set's name as value, so a component
		/// maps to one style set at a time.
		/// </summary>
		private StyleUtilities.StyleHashtable<string,string> styleSetTargetCompTable = null;
		
		private string defaultStyleSet = null;
		private StyleLibraryMetadata metaData = null;
		private IGStringCollection colorCategories = null;

		/// <summary>
		/// Reserved names that GetColorCategoryNameException rejects and Import ignores when
		/// reading colorCategory elements.
		/// </summary>
		internal const string ColorCategoryNone = "{None}";
		internal const string ColorCategoryDefault = "{Default}";

		private Office2007ColorScheme office2007ColorScheme = Office2007ColorScheme.Default;
		/// <summary>
		/// Stored as object so null means no custom blend color was set; the same holds for the
		/// 2010 and 2013 fields, and Save writes each attribute only when its field is non-null.
		/// </summary>
		private object office2007CustomBlendColor = null;

		private Office2010ColorScheme office2010ColorScheme = Office2010ColorScheme.Default;
		private object office2010CustomBlendColor = null;

		private Office2013ColorScheme office2013ColorScheme = Office2013ColorScheme.Default;
		private object office2013CustomBlendColor = null;
		private Office2013Theme office2013Theme = Office2013Theme.Default;

		#endregion //MemberVars

		#region Constructors

		internal StyleLibraryInfo()
		{
            this.objectValueTable = StyleUtilities.CreateHashtable<object,object>(10);
		}

		internal StyleLibraryInfo( Stream stream, StyleLoadOption loadOption ) : this(stream, loadOption, StyleLibraryCategories.All)
		{
		}

		private StyleLibraryInfo(Stream stream, StyleLoadOption loadOption, StyleLibraryCategories categories)
			: this()
		{
			// Disposing the BufferedStream at the end of the block also closes the caller's
			// stream.
			using (BufferedStream bufferedStream = new BufferedStream(stream))
			{
				// A null XmlResolver keeps the reader from resolving external resources referenced
				// by the document.
				XmlTextReader xr = new XmlTextReader(bufferedStream) { XmlResolver = null };
				this.Import(xr, loadOption, categories);
			}
		}
		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Created on first use, like the other table properties; checks that only need to test for
		/// an entry read the backing field first so an empty collection isn't allocated.
		/// </summary>
		private IGStringCollection ColorCategories
		{
			get
			{
				if ( this.colorCategories == null )
					this.colorCategories = new IGStringCollection(3);

				return this.colorCategories;
			}
		}

		private List<StyleSetInfo> StyleSets
		{
			get
			{
				if ( this.styleSets == null )
					this.styleSets = new List<StyleSetInfo>( 3 );

				return this.styleSets;
			}
		}

		private StyleUtilities.StyleHashtable<string, StyleSetInfo> StyleSetsTable
		{
			get
			{
				if ( this.styleSetsTable == null )
					this.styleSetsTable = StyleUtilities.CreateHashtable<string, StyleSetInfo>();

				return styleSetsTable;
			}
		}

		private StyleUtilities.StyleHashtable<string, ResourceInfo> Resources
		{
			get
			{
				if ( this.resourceTable == null )
					this.resourceTable = StyleUtilities.CreateHashtable<string, ResourceInfo>();

				return this.resourceTable;
			}
		}

		private StyleUtilities.StyleHashtable<string,string> StyleSetTargetComponents
		{
			get
			{
				if ( this.styleSetTargetCompTable == null )
                    this.styleSetTargetCompTable = StyleUtilities.CreateHashtable<string, string>();

				return this.styleSetTargetCompTable;
			}
		}

		internal string DefaultStyleSet
		{
			get
			{
				return this.defaultStyleSet;
			}
			// An empty string is stored as null, and a non-empty name must already be a style set,
			// so add the style set before assigning it; Import writes the field directly and
			// validates it after loading.
			set
			{
				if ( null != value )
				{
					if ( 0 == value.Length )
						value = null;
					else if ( false == this.HasStyleSet( value ) )
						throw new InvalidOperationException(SR.GetString("InvalidDefaultStyleSet", value) );
				}
					
				this.defaultStyleSet = value;
			}
		}

		internal int ColorCategoryCount
		{
			get
			{
				return this.ColorCategories.Count;
			}
		}

		internal StyleLibraryMetadata MetaData
		{
			get
			{
				if ( null == this.metaData )
					this.metaData = new StyleLibraryMetadata();

				return this.metaData;
			}
		}

		internal Office2007ColorScheme Office2007ColorScheme
		{
			get { return this.office2007ColorScheme; }
			set { this.office2007ColorScheme = value; }
		}

		/// <summary>
		/// Returns Color.Empty when nothing is stored; setting any Color, even Color.Empty, stores
		/// a non-null boxed value, so Save then writes the attribute.
		/// </summary>
		internal Color Office2007CustomBlendColor
		{
			get
			{
				if (this.office2007CustomBlendColor is Color)
					return (Color)this.office2007CustomBlendColor;

				return Color.Empty;
			}
			set { this.office2007CustomBlendColor = value; }
		}

		internal Office2010ColorScheme Office2010ColorScheme
		{
			get { return this.office2010ColorScheme; }
			set { this.office2010ColorScheme = value; }
		}

		internal Color Office2010CustomBlendColor
		{
			get
			{
				if (this.office2010CustomBlendColor is Color)
					return (Color)this.office2010CustomBlendColor;

				return Color.Empty;
			}
			set { this.office2010CustomBlendColor = value; }
		}

		internal Office2013ColorScheme Office2013ColorScheme
		{
			get { return this.office2013ColorScheme; }
			set { this.office2013ColorScheme = value; }
		}

		internal Color Office2013CustomBlendColor
		{
			get
			{
				if (this.office2013CustomBlendColor is Color)
					return (Color)this.office2013CustomBlendColor;

				return Color.Empty;
			}
			set { this.office2013CustomBlendColor = value; }
		}

		internal Office2013Theme Office2013Theme
		{
			get { return this.office2013Theme; }
			set { this.office2013Theme = value; }
		}

		internal int StyleSetCount
		{
			get
			{
				return this.StyleSets.Count;
			}
		}

		internal int ResourceCount
		{
			get{ return Resources.Count; }
		}
		#endregion //Properties

		#region Methods

		/// <summary>
		/// The duplicate test reads the field so a first call doesn't create the collection;
		/// validation then rejects null, empty and the two reserved names before the name is
		/// appended.
		/// </summary>
		internal string AddColorCategory( string name )
		{
			if ( null != this.colorCategories && this.colorCategories.Contains(name) )
				throw new InvalidOperationException(SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", name) );

            StyleLibraryInfo.ValidateColorCategoryName(name, true);

            this.ColorCategories.Add(name);

			return name;
		}

		/// <summary>
		/// Duplicates are rejected first with a bare ArgumentException; a null name makes
		/// HasStyleSet return false and is then caught by the empty-name check.
		/// </summary>
		internal StyleSetInfo AddStyleSet( string name )
		{
			if ( this.HasStyleSet( name ) )
				throw new ArgumentException();

			if ( null == name || 0 == name.Length )
				throw new InvalidOperationException(SR.GetString("EmptyStyleSetNameNotAllowed") );

			StyleSetInfo styleSet = new StyleSetInfo( this, name );
			this.StyleSets.Add( styleSet );
            this.StyleSetsTable[name] = styleSet;

			return styleSet;
		}

		/// <summary>
		/// The name is validated before the resource is created, so an invalid or taken name leaves
		/// the table unchanged.
		/// </summary>
		internal ResourceInfo AddResource( string name )
		{
			this.ValidateResourceName( name );

			ResourceInfo resource = new ResourceInfo( this );
			
			this.Resources.Add(name, resource);

			return resource;
		}

		/// <summary>
		/// A component already mapped to a different style set is refused, keeping each component
		/// tied to one style set.
		/// </summary>
		internal void AddTargetComponent( string styleSet, string component )
		{
            string ss;
            if (this.StyleSetTargetComponents.TryGetValue(component, out ss) && ss != styleSet)
            {
				throw new InvalidOperationException(SR.GetString("ComponentTargetedByAnotherStyleSet", component, styleSet));
			}

			 this.StyleSetTargetComponents.Add( component, styleSet );
		}

		/// <summary>
		/// Any exception while reading the clipboard makes this return false instead of
		/// propagating.
		/// </summary>
		internal static bool CanPasteResource()
		{
			try
			{
				IDataObject clipboardData = Clipboard.GetDataObject();
				DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat( "AppStyling Resource" );
				return clipboardData != null && clipboardData.GetDataPresent( format.Name );
			}
			catch ( Exception )
			{
				return false;
			}
		}

		/// <summary>
		/// Walks the chain from newBasedOn through each style set's BasedOn until a name isn't
		/// found; reaching styleSet means the change would form a loop. Example: with A based on B,
		/// asking whether B may be based on A visits A, then B, and returns false.
		/// </summary>
		internal bool CanUseBasedOn(StyleSetInfo styleSet, string newBasedOn)
		{
			StyleSetInfo ss;
			while (this.TryGetStyleSet(newBasedOn, out ss))
			{
				if (ss == styleSet)
					return false;

				newBasedOn = ss.BasedOn;
			}

			return true;
		}

		/// <summary>
		/// Drops the shared instances kept by StoreValue, so later calls start a fresh set.
		/// </summary>
		internal void ClearCachedObjects()
		{
			this.objectValueTable?.Clear();
		}

		/// <summary>
		/// Each style set is notified once with a null name rather than once per removed resource.
		/// </summary>
		internal void ClearResources()
		{
            this.resourceTable?.Clear();

            for (int i =0; i < this.StyleSetCount; i++)
				this.GetStyleSet(i).OnResourceRemoved( null );
		}

		internal StyleLibraryInfo Clone()
		{
			StyleLibraryInfo styleLibraryInfo = new StyleLibraryInfo();

			// Style sets and resources are cloned against the new library so they belong to it.
			// The target component table is copied so each library has its own.
			if ( null != this.styleSets )
			{
				for ( int i = 0, count = styleSets.Count; i < count; i++ )
				{
					StyleSetInfo ssi = styleSets[i];
					StyleSetInfo newssi = ssi.Clone( styleLibraryInfo );
					styleLibraryInfo.StyleSets.Add(newssi);
					styleLibraryInfo.StyleSetsTable.Add(newssi.Name, newssi);
				}
			}

			if ( null != this.resourceTable )
			{
				IDictionaryEnumerator myEnumerator = this.GetResourceEnumerator();
				while ( myEnumerator.MoveNext() )
				{
					string name = (string)myEnumerator.Key;
					ResourceInfo originalResource = (ResourceInfo)myEnumerator.Value;

					styleLibraryInfo.Resources.Add( name, originalResource.Clone(styleLibraryInfo) );
				}
			}

			if ( null != this.styleSetTargetCompTable )
			{
				foreach ( KeyValuePair<string,string> pair in this.styleSetTargetCompTable )
					styleLibraryInfo.StyleSetTargetComponents.Add( pair.Key, pair.Value );
			}

			if ( null != this.colorCategories )
				styleLibraryInfo.colorCategories = (IGStringCollection)this.colorCategories.Clone();

			// The clone starts with its own empty StoreValue table; these plain settings and the
			// boxed blend colors are assigned directly.
			styleLibraryInfo.defaultStyleSet = this.defaultStyleSet;
			if ( null != this.metaData )
				styleLibraryInfo.metaData = this.metaData.Clone();
			
			styleLibraryInfo.office2007ColorScheme = this.office2007ColorScheme;
			styleLibraryInfo.office2007CustomBlendColor = this.office2007CustomBlendColor;

			styleLibraryInfo.office2010ColorScheme = this.office2010ColorScheme;
			styleLibraryInfo.office2010CustomBlendColor = this.office2010CustomBlendColor;

			styleLibraryInfo.office2013ColorScheme = this.office2013ColorScheme;
			styleLibraryInfo.office2013CustomBlendColor = this.office2013CustomBlendColor;
			styleLibraryInfo.office2013Theme = this.office2013Theme;

			return styleLibraryInfo;
		}

		internal string CopyResource( string resourceName )
		{
			return StyleLibraryInfo.CopyResource( this, this, resourceName );
		}

		/// <summary>
		/// Looks the resource up in the source and adds a copy to the destination under a name that
		/// doesn't collide there; the instance overload uses this library as both, giving a second
		/// copy under a new name.
		/// </summary>
		internal static string CopyResource(StyleLibraryInfo srcLibrary, StyleLibraryInfo destLibrary, string resourceName)
		{
			ResourceInfo resource = srcLibrary.GetResource( resourceName );

			return StyleLibraryInfo.CopyResource(resource, resourceName, destLibrary);
		}

		/// <summary>
		/// A missing resource or an empty name throws before anything is added; the copy takes all
		/// render and cursor appearance properties, and the returned name may differ from
		/// resourceName.
		/// </summary>
		private static string CopyResource(ResourceInfo resource, string resourceName, StyleLibraryInfo destLibrary)
		{
			if (resource == null)
				throw new InvalidOperationException(SR.GetString("ResourceDoesNotExist", resourceName) );

			if ( null == resourceName || 0 == resourceName.Length )
				throw new ArgumentNullException(SR.GetString("EmptyResourceNameNotAllowed") );

			ResourceInfo newResource = new ResourceInfo(destLibrary);

			if ( null != resource )
				newResource.InitializeFrom( resource, AppearancePropFlags.AllRenderAndCursor );

			string name = StyleLibraryInfo.GetClipboardName( resourceName, destLibrary.Resources );

			destLibrary.Resources.Add(name, newResource);

			return name;
		}

		/// <summary>
		/// Returns name unchanged when it is free. Otherwise it tries the DuplicateNameTemplate
		/// form, and if that is also taken, DuplicateNameTemplateMultiple with index 2, 3 and so on
		/// until a name isn't in the table. Example: with name and its first template form both
		/// taken, index 2 is the first tried.
		/// </summary>
		internal static string GetClipboardName(string name, StyleUtilities.StyleHashtable<string, ResourceInfo> nameTable)
		{
			string newName;

			if ( true == nameTable.ContainsKey(name) )
			{
				newName = SR.GetString("DuplicateNameTemplate", name );
				if ( true == nameTable.ContainsKey(newName) )
				{
					int index = 2;
					do
					{
						newName = SR.GetString("DuplicateNameTemplateMultiple", index++, name );
					}
					while ( true == nameTable.ContainsKey(newName) );
				}
			}
			else
				newName = name;

			return newName;
		}

		internal string[] GetColorCategoryNames()
		{
			return this.ColorCategories.ToArray();
		}

		/// <summary>
		/// Null or empty names return null without a lookup; a found resource is asked to ensure it
		/// is parsed, under this name, before it is returned.
		/// </summary>
		internal ResourceInfo GetResource(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;

			ResourceInfo ri;

			if (this.Resources.TryGetValue(name, out ri) && ri != null)
				ri.EnsureParsed(name);

			return ri;            
		}

		/// <summary>
		/// Returns a copy of the keys sorted with the default string comparer, so callers may
		/// change the table while using the array.
		/// </summary>
		internal string[] GetResourceNames()
		{
            var keys = this.Resources.Keys;
			List<string> list = new List<string>(keys);
			list.Sort();

			return list.ToArray();
		}

		internal IDictionaryEnumerator GetResourceEnumerator()
		{
			return this.Resources.GetEnumerator();
		}

		/// <summary>
		/// Linear search comparing by reference; returns an empty string, not null, when the
		/// resource isn't in this library.
		/// </summary>
		internal string GetResourceName(ResourceInfo resource)
		{		
			IDictionaryEnumerator enumerator = this.GetResourceEnumerator();
			
			while ( enumerator.MoveNext() )
			{
				if ( enumerator.Value == resource )
					return enumerator.Key as string;
			}

			return string.Empty;
        }

		/// <summary>
		/// Null returns null without touching the table; an unknown name leaves result at null.
		/// </summary>
		internal StyleSetInfo GetStyleSet(string name)
		{
			if ( null == name )	return null;

            StyleSetInfo result;
			this.StyleSetsTable.TryGetValue(name, out result);

			return result;
		}

		internal StyleSetInfo GetStyleSet(int index)	{ return this.StyleSets[ index ]; }

		internal string GetTargetStyleSet(string componentRoleName)
		{
			if (componentRoleName == null)
				return null;

            string result;
			this.StyleSetTargetComponents.TryGetValue(componentRoleName, out result);

			return result;
        }

		/// <summary>
		/// Tests the field first so a library with no resources doesn't allocate the table.
		/// </summary>
		internal bool HasResource(string resourceName)
		{
			return this.resourceTable != null && this.Resources.ContainsKey( resourceName );
		}

		internal bool HasStyleSet( string styleSetName )
		{
			return null != styleSetName && this.StyleSetsTable.ContainsKey( styleSetName );
		}

		/// <summary>
		/// Loads the stream into a temporary library limited to resources and copies each resource
		/// into this one under a collision-free name. Returns the names actually used, in the
		/// temporary table's enumeration order.
		/// </summary>
		internal string[] ImportResources(Stream stream, StyleLoadOption loadOption)
		{
			StyleLibraryInfo library = new StyleLibraryInfo(stream, loadOption, StyleLibraryCategories.Resources);

			int resourceCount = library.ResourceCount;

			string[] resourceNames = new string[resourceCount];
			ResourceInfo[] resources = new ResourceInfo[resourceCount];

			int i= 0;
			foreach (KeyValuePair<string,ResourceInfo> pair in library.Resources)
			{
				resourceNames[i] = pair.Key;
				resources[i] = pair.Value;

				i++;
			}

			string[] renamedResources = this.ImportResources(resources, resourceNames);

			library.Dispose();

			return renamedResources;
		}

		/// <summary>
		/// resources and resourceNames are parallel arrays; entry i of the result is the name
		/// resource i received in this library.
		/// </summary>
		internal string[] ImportResources( ResourceInfo[] resources, string[] resourceNames )
		{
			string[] renamedResources = new string[resources.Length];

			for ( int i = 0; i < resources.Length; i++ )
			{
				string newName = CopyResource( resources[i], resourceNames[i], this );

				renamedResources[i] = newName;
			}

			return renamedResources;
		}

		/// <summary>
		/// Returns null, with name null, when the clipboard holds no resource data or anything
		/// fails while reading or parsing, since exceptions are caught and ignored.
		/// </summary>
		internal ResourceInfo PasteResource(out string name)
		{
			name = null;

			if ( StyleLibraryInfo.CanPasteResource() )
			{
				try
				{
					IDataObject clipboardData = Clipboard.GetDataObject();
					DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat( "AppStyling Resource" );
					string data = clipboardData.GetData( format.Name ) as string;
					if ( null != data && 0 < data.Length )
					{
						TextReader reader = new StringReader( data );
						XmlReader xr = new XmlTextReader( reader ) { XmlResolver = null };
						// The resource is parsed with ValidateAndDiscard however this library was
						// loaded.
						StyleParseInfo parseInfo = new StyleParseInfo(StyleLoadOption.ValidateAndDiscard, this);

						// Advances past the declaration and other nodes so Create is handed the
						// reader on the first element.
						while ( xr.Read() )
						{
							if ( xr.NodeType == XmlNodeType.Element )
								break;
						}

						ResourceInfo resource = ResourceInfo.Create( xr, parseInfo );

						reader.Close();

						// Create leaves the parsed name in parseInfo.ResourceName, as Import also
						// relies on; it is made unique against existing resources before adding.
						name = StyleLibraryInfo.GetClipboardName( parseInfo.ResourceName, this.Resources );

						this.Resources.Add( name, resource );

						return resource;
					}
				}
				catch ( Exception )
				{
				}
			}

			return null;
		}

		/// <summary>
		/// Validation and the duplicate check run before any change. The new name is appended after
		/// the old one is removed, so it moves to the end of the category list. Style sets are then
		/// told of the rename, and resources using oldName are reassigned.
		/// </summary>
		internal void RenameColorCategory( string oldName, string newName )
		{
			StyleLibraryInfo.ValidateColorCategoryName(newName, true);

            if (this.ColorCategories.Contains(newName))
                throw new InvalidOperationException(SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", newName));

            this.ColorCategories.Remove(oldName);
			this.ColorCategories.Add(newName);
			
			for (int i =0, count = this.StyleSetCount; i < count; i++)
				this.GetStyleSet(i).OnColorCategoryRenamed( oldName, newName );

			IDictionaryEnumerator enumerator = this.GetResourceEnumerator();
			while ( enumerator.MoveNext() )
			{
				ResourceInfo rai = (ResourceInfo)enumerator.Value;

				if ( rai.ColorCategory == oldName )
					rai.ColorCategory = newName;
			}
		}

		/// <summary>
		/// newName is validated first, so a bad name changes nothing; the resource is then rekeyed
		/// and every style set told of the rename. Fetching through GetResource also makes sure the
		/// resource is parsed.
		/// </summary>
		internal void RenameResource(string oldName, string newName)
		{
			this.ValidateResourceName( newName );

			ResourceInfo resource = this.GetResource( oldName );

			if ( null == resource )
				throw new ArgumentException();

			this.Resources.Remove( oldName );
			this.Resources.Add( newName, resource );

			for (int i =0, count=this.StyleSetCount; i < count; i++)
				this.GetStyleSet(i).OnResourceRenamed( oldName, newName );
		}

		/// <summary>
		/// Removes the category, lets each style set react, and clears the category on every
		/// resource that used it.
		/// </summary>
		internal void RemoveColorCategory( string name )
		{
			this.ColorCategories.Remove(name);
			
			for (int i =0, count = this.StyleSetCount; i < count; i++)
				this.GetStyleSet(i).OnColorCategoryRemoved( name );

			IDictionaryEnumerator enumerator = this.GetResourceEnumerator();
			while ( enumerator.MoveNext() )
			{
				ResourceInfo rai = (ResourceInfo)enumerator.Value;

				if ( rai.ColorCategory == name )
					rai.ColorCategory = null;
			}
		}

		/// <summary>
		/// Style sets are notified even when no resource had that name.
		/// </summary>
		internal void RemoveResource(string name)
		{
			this.Resources.Remove( name );

			for ( int i = 0, count = this.StyleSetCount; i < count; i++ )
				this.GetStyleSet(i).OnResourceRemoved( name );
		}

		/// <summary>
		/// index must be a valid position. Style sets based on the removed one lose their BasedOn,
		/// its target components are released, and the default is cleared if it named this style
		/// set.
		/// </summary>
		internal void RemoveStyleSet( int index )
		{
			StyleSetInfo ssi = this.GetStyleSet( index );

            this.StyleSets.RemoveAt(index);
			this.styleSetsTable.Remove(ssi.Name);

			for (int i =0, count = this.StyleSets.Count; i < count; i++)
			{
				StyleSetInfo ss = this.StyleSets[ i ];

				if ( StyleUtilities.AreEqual( ss.BasedOn, ssi.Name ) )
					ss.BasedOn = null;
			}

			string[] targetComponents = ssi.GetTargetComponents();

			if ( null != targetComponents )
			{
				for ( int i = 0; i < targetComponents.Length; i++ )
					this.StyleSetTargetComponents.Remove( targetComponents[i] );
			}

			if (StyleUtilities.AreEqual(ssi.Name, this.defaultStyleSet))
                this.defaultStyleSet = null;
        }

		internal void RemoveTargetComponent(string component)
		{
			if ( null != this.styleSetTargetCompTable &&
				 this.styleSetTargetCompTable.ContainsKey(component) )
				this.StyleSetTargetComponents.Remove( component );
		}

		/// <summary>
		/// Writes a styleLibrary document to the stream and only flushes the writer, leaving the
		/// stream open. Library attributes are written only for non-default settings.
		/// </summary>
		internal void Save(Stream stream, bool saveEmptyElements, StyleLibraryCategories options, bool updateLastModifiedDate)
		{
			XmlTextWriter xw = new XmlTextWriter(stream, UTF8Encoding.UTF8);
			xw.Formatting = System.Xml.Formatting.Indented;
			xw.WriteStartDocument();

			xw.WriteStartElement("styleLibrary");

			StyleSaveInfo saveInfo = new StyleSaveInfo(xw, saveEmptyElements, options, updateLastModifiedDate);

			if (this.office2007ColorScheme != Office2007ColorScheme.Default)
				xw.WriteAttributeString("office2007ColorScheme", StyleUtilities.ValueToXmlString(this.office2007ColorScheme));

			if (this.office2007CustomBlendColor != null)
				xw.WriteAttributeString("office2007CustomBlendColor", StyleUtilities.ValueToXmlString(this.office2007CustomBlendColor));

			if (this.office2010ColorScheme != Office2010ColorScheme.Default)
				xw.WriteAttributeString("office2010ColorScheme", StyleUtilities.ValueToXmlString(this.office2010ColorScheme));

			if (this.office2010CustomBlendColor != null)
				xw.WriteAttributeString("office2010CustomBlendColor", StyleUtilities.ValueToXmlString(this.office2010CustomBlendColor));

			if (this.office2013ColorScheme != Office2013ColorScheme.Default)
				xw.WriteAttributeString("office2013ColorScheme", StyleUtilities.ValueToXmlString(this.office2013ColorScheme));

			if (this.office2013CustomBlendColor != null)
				xw.WriteAttributeString("office2013CustomBlendColor", StyleUtilities.ValueToXmlString(this.office2013CustomBlendColor));

			if (this.office2013Theme != Office2013Theme.Default)
				xw.WriteAttributeString("office2013Theme", StyleUtilities.ValueToXmlString( this.office2013Theme ));

			if (StyleLibraryMetadata.ShouldSave(saveInfo))
			{
				xw.WriteStartElement("annotation");
				this.MetaData.Save(saveInfo);
				xw.WriteEndElement();
			}

			// Color categories are written whenever any exist, whatever categories were requested.
			if ( null != this.colorCategories && 0 < this.colorCategories.Count )
			{
				xw.WriteStartElement("colorCategories");

				for ( int i=0, count = this.colorCategories.Count; i < count; i++ )
				{
					xw.WriteStartElement("colorCategory");
					xw.WriteAttributeString("name", this.colorCategories[i]);
					xw.WriteEndElement();
				}

				xw.WriteEndElement();
			}

			// Style sets are written in list order, only when there are some and the options
			// include StyleSets.
			if ( 0 < this.StyleSetCount && saveInfo.ShouldSave(StyleLibraryCategories.StyleSets) )
			{
				xw.WriteStartElement("styleSets");

				if ( null != this.DefaultStyleSet )
					xw.WriteAttributeString("defaultStyleSet", this.DefaultStyleSet);

				foreach ( StyleSetInfo info in this.styleSets )
					info.Save(saveInfo, info.Name);

				xw.WriteEndElement();
			}

			if ( 0 < this.ResourceCount && saveInfo.ShouldSave(StyleLibraryCategories.Resources) )
			{
				xw.WriteStartElement("resources");

				// Resources are written sorted by name so the output order doesn't depend on table
				// order.
				var keys = this.Resources.Keys;
				List<string> list = new List<string>(keys);
				list.Sort();

				foreach ( string name in list )
					this.Resources[ name ].Save(saveInfo, name);

				xw.WriteEndElement();
			}

			xw.WriteEndElement();

			xw.WriteEndDocument();
			xw.Flush();
		}

        /// <summary>
        /// The first value stored is returned for every later value the table treats as equal, so
        /// equal values share one instance. Example: storing two separately boxed equal colors
        /// returns the first box both times. Null passes through unchanged.
        /// </summary>
        internal object StoreValue(object value)
        {
            if (value != null)
            {
                if (objectValueTable.ContainsKey(value))
                    value = objectValueTable[value];
                else
                    objectValueTable[value] = value;
            }

            return value;
        }

        /// <summary>
        /// Null or empty throws ArgumentNullException; a name already in use throws
        /// InvalidOperationException.
        /// </summary>
        internal void ValidateResourceName(string newName)
		{
			if ( null == newName || 0 == newName.Length )
				throw new ArgumentNullException(SR.GetString("EmptyResourceNameNotAllowed"));

			if ( this.HasResource( newName ) )
				throw new InvalidOperationException(SR.GetString("DuplicateResourceName", newName));
		}

		private static Exception GetColorCategoryNameException(string newName)
		{
			if (newName == null|| newName.Length == 0)
				return new ArgumentNullException(SR.GetString("EmptyColorCategoryNameNotAllowed"));

			if (newName == StyleLibraryInfo.ColorCategoryNone)
				return new ArgumentException(SR.GetString("ColorCategoryNameReserved"));

			if (newName == StyleLibraryInfo.ColorCategoryDefault)
				return new ArgumentException(SR.GetString("ColorCategoryNameReserved"));

            return null;
        }

		/// <summary>
		/// Returns whether newName is valid; when canThrowExceptions is true an invalid name throws
		/// instead of returning false.
		/// </summary>
		internal static bool ValidateColorCategoryName(string newName, bool canThrowExceptions)
		{
            Exception ex = GetColorCategoryNameException(newName);


            if (ex != null & canThrowExceptions)
                throw ex;

            return ex == null;
        }

		/// <summary>
		/// Besides validating, this applies the rename to the library: the lookup table is rekeyed,
		/// and BasedOn references and the default style set follow the new name. Renaming a style
		/// set to its own name passes, since the table entry found is that same style set.
		/// </summary>
		internal void ValidateNameChange( StyleSetInfo styleSet, string newName )
		{
			if ( null == newName || 0 == newName.Length )
				throw new InvalidOperationException(SR.GetString("EmptyStyleSetNameNotAllowed") );

			string oldName = styleSet.Name;

            StyleSetInfo existingStyleSet;
            if (this.StyleSetsTable.TryGetValue(newName, out existingStyleSet) && existingStyleSet != styleSet)
				throw new InvalidOperationException(SR.GetString("DuplicateStyleSetName", newName));

			this.StyleSetsTable.Remove( oldName );
			this.StyleSetsTable.Add( newName, styleSet );

			for ( int i = 0, count = this.styleSets.Count; i < count; i++ )
			{
				StyleSetInfo ss = this.styleSets[ i ];

				if ( StyleUtilities.AreEqual( ss.BasedOn, oldName ) )
					ss.BasedOn = newName;
			}

			if ( StyleUtilities.AreEqual(oldName, this.defaultStyleSet ) )
				this.defaultStyleSet = newName;
		}

		/// <summary>
		/// Throws when newBasedOn would make styleSet part of its own BasedOn chain, as decided by
		/// CanUseBasedOn.
		/// </summary>
		internal void ValidateBasedOnChange( StyleSetInfo styleSet, string newBasedOn )
		{
			if ( false == this.CanUseBasedOn( styleSet, newBasedOn ) )
				throw new InvalidOperationException(SR.GetString("BasedOnChangeCausesCircularReference",			styleSet.Name, styleSet.BasedOn, newBasedOn) );
		}

		/// <summary>
		/// The reader must reach a styleLibrary root element, or InvalidOperationException is
		/// thrown. Child elements are handled by local name at any depth, because container
		/// elements such as colorCategories and resources aren't matched and the loop reads into
		/// them.
		/// </summary>
		private void Import(XmlReader xr, StyleLoadOption loadOption, StyleLibraryCategories categories)
		{
			if ( null == xr )
				throw new ArgumentNullException("reader");
			
			// Skips non-element nodes up to the first element; if input ends first, the root check
			// below throws.
			while ( xr.NodeType != XmlNodeType.Element )
			{
				if ( false == xr.Read() )
				{
					break;
				}
			}

			if (XmlNodeType.Element != xr.NodeType || xr.LocalName != "styleLibrary")
				throw new InvalidOperationException(SR.GetString("InvalidStyleLibraryStream") );

			StyleParseInfo parseInfo = new StyleParseInfo(loadOption, this, categories);

			// parseInfo already holds the original option, so this change only affects the cache
			// clearing at the end: a load of style sets without resources keeps the values cached
			// by StoreValue.
			if ( loadOption != StyleLoadOption.ValidateAndStore &&
				( categories & StyleLibraryCategories.StyleSets ) != 0 &&
				( categories & StyleLibraryCategories.Resources ) == 0 )
			{
				loadOption = StyleLoadOption.ValidateAndStore;
			}

			// Parse the styleLibrary element's attributes
			//
			if (xr.MoveToFirstAttribute())
			{
				do
				{
					switch (xr.LocalName)
					{
						case "office2007ColorScheme":
							{
								object value = parseInfo.ParseEnum(Office2007ColorScheme.Default, xr.Value);

								if (null != value)
									this.office2007ColorScheme = (Office2007ColorScheme)value;

								break;
							}
						case "office2007CustomBlendColor":
							{
								object value = parseInfo.ParseColor(xr.Value);

								if (null != value && false == (value is NamedColor))
									this.office2007CustomBlendColor = value;

								break;
							}
						case "office2010ColorScheme":
							{
								object value = parseInfo.ParseEnum(Office2010ColorScheme.Default, xr.Value);

								if (null != value)
									this.office2010ColorScheme = (Office2010ColorScheme)value;

								break;
							}
						case "office2010CustomBlendColor":
							{
								object value = parseInfo.ParseColor(xr.Value);

								if (null != value && false == (value is NamedColor))
									this.office2010CustomBlendColor = value;

								break;
							}
						case "office2013ColorScheme":
							{
								object value = parseInfo.ParseEnum(Office2013ColorScheme.Default, xr.Value);

								if (null != value)
									this.office2013ColorScheme = (Office2013ColorScheme)value;

								break;
							}
						case "office2013CustomBlendColor":
							{
								object value = parseInfo.ParseColor(xr.Value);

								if (null != value && false == (value is NamedColor))
									this.office2013CustomBlendColor = value;

								break;
							}
						case "office2013Theme":
							{
								object value = parseInfo.ParseEnum(Office2013Theme.Default, xr.Value);

								if (null != value)
									this.office2013Theme = (Office2013Theme)value;

								break;
							}

						default:
							break;
					}
				}
				while (xr.MoveToNextAttribute());
			}

			// Set after a handler has moved the reader past the element it consumed, so the next
			// pass examines the current node instead of reading over it.
			bool atLastChildNode = false;

			while ( atLastChildNode || xr.Read() )
			{
				atLastChildNode = false;

				if ( XmlNodeType.Element == xr.NodeType )
				{
					if( "styleSet" == xr.LocalName )
					{
						if ( 0 != ( categories & StyleLibraryCategories.StyleSets ) )
						{
							StyleSetInfo styleSet = StyleSetInfo.Create(xr, parseInfo);

							// Empty or duplicate style set names throw when the parse options
							// allow exceptions; otherwise the style set is dropped.
							if ( false == this.HasStyleSet(styleSet.Name) )
							{
								if ( null == styleSet.Name || 0 == styleSet.Name.Length )
								{
									if ( parseInfo.CanThrowExceptions )
										throw new InvalidOperationException(SR.GetString("EmptyStyleSetNameNotAllowed") );
								}
								else
								{
									this.StyleSets.Add(styleSet);
									this.StyleSetsTable.Add(styleSet.Name, styleSet);
								}
							}
							else if ( parseInfo.CanThrowExceptions )
								throw new InvalidOperationException(SR.GetString("DuplicateStyleSetName", styleSet.Name) );

							atLastChildNode = true;
						}
						else
							xr.Skip();
					}
					else if ("resource" == xr.LocalName)
					{
						if ( 0 != ( categories & StyleLibraryCategories.Resources) )
						{
							ResourceInfo resource = ResourceInfo.Create( xr, parseInfo );

							if ( parseInfo.ResourceName == null || parseInfo.ResourceName.Length == 0 )
							{
								if ( parseInfo.CanThrowExceptions )
									throw new InvalidOperationException(SR.GetString("EmptyResourceNameNotAllowed") );
							}
							else if ( false == this.Resources.ContainsKey(parseInfo.ResourceName) )
								this.Resources.Add(parseInfo.ResourceName, resource);
							else if ( parseInfo.CanThrowExceptions )
								throw new InvalidOperationException(SR.GetString("DuplicateResourceName", parseInfo.ResourceName) );

							// Cleared so a later resource without a name isn't stored under this
							// one's name.
							parseInfo.ResourceName = null;

							atLastChildNode = true;
						}
						else
							xr.Skip();
					}
					else if ("styleSets" == xr.LocalName)
					{
						// Only the defaultStyleSet attribute is read here; the loop then moves
						// into the children, where each styleSet element is handled.
						if ( 0 != ( categories & StyleLibraryCategories.StyleSets) )
						{
							if ( xr.HasAttributes && xr.MoveToAttribute( "defaultStyleSet" ) && xr.HasValue )
								this.defaultStyleSet = xr.Value;
						}
					}
					else if ( "annotation" == xr.LocalName )
					{
						// Metadata is loaded whatever categories were requested.
						this.MetaData.Load( xr, parseInfo );
					}
					else if ( "colorCategory" == xr.LocalName )
					{
						// Reserved names are skipped silently even when exceptions are allowed;
						// other invalid or duplicate names throw or are dropped depending on the
						// parse options.
						if ( xr.MoveToAttribute("name") &&
							 !( ColorCategoryNone == xr.Value ) &&
							 !( ColorCategoryDefault == xr.Value ) )
						{
							if ( !this.ColorCategories.Contains(xr.Value) )
							{
								if ( StyleLibraryInfo.ValidateColorCategoryName(xr.Value, parseInfo.CanThrowExceptions) )
									this.AddColorCategory(xr.Value);
							}
							else if ( parseInfo.CanThrowExceptions )
								throw new InvalidOperationException(SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", xr.Value) );
						}

						// Skip moves to the node after this element, so atLastChildNode keeps the
						// loop from reading past that node.
						xr.Skip();
						atLastChildNode = true;
					}
				}
			}

			// Normalize and check style sets for inheritance
			//
			for (int i =0, count = this.StyleSetCount; i < count; i++)
			{
				// A style set whose chain leads back to itself throws, or when exceptions aren't
				// allowed loses its BasedOn, which breaks the loop.
				StyleSetInfo styleSet = this.styleSets[ i ];
				StyleSetInfo ss;

				string basedOn = styleSet.BasedOn;
				
				while (this.TryGetStyleSet(basedOn, out ss))
				{
					if (ss == styleSet)
					{
						if (parseInfo.CanThrowExceptions)
							throw new InvalidOperationException(SR.GetString("StyleSetBasedOnHasCircularReference", styleSet.Name));

						styleSet.BasedOn = null;
						break;
					}

					basedOn = ss.BasedOn;
				}
			}

			// Normalize and check the DefaultStyleSet
			//
			if ( null != this.defaultStyleSet && !this.HasStyleSet(this.defaultStyleSet) )
			{
				if ( parseInfo.CanThrowExceptions )
					throw new InvalidOperationException(SR.GetString("InvalidDefaultStyleSet", this.defaultStyleSet ));

				this.defaultStyleSet = null;
			}

			// With ValidateAndDiscard, values cached by StoreValue during parsing are dropped once
			// loading ends.
			if (StyleLoadOption.ValidateAndDiscard == loadOption)
				this.objectValueTable.Clear();
		}

		/// <summary>
		/// A null or unknown name gives false through GetStyleSet, which ends the chain walks in
		/// CanUseBasedOn and Import.
		/// </summary>
		private bool TryGetStyleSet(string name, out StyleSetInfo styleSet)
		{
			styleSet = this.GetStyleSet(name);
			return styleSet != null;
		}

		public void Dispose()
		{

		}

		#endregion //Methods
	}
}
