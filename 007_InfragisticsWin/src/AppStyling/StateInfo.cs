using System;
using System.Xml;

using Infragistics.Win.AppStyling.Runtime;
using StyleUtilities = Infragistics.Win.AppStyling.StyleUtilities;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// AppearanceInfo for an appearance state.
	/// </summary>
	internal class StateInfo : AppearanceInfo
	{
		#region Base Class Overrides

		/// <summary>
		/// Determines whether element content should be serialized.
		/// </summary>
		/// <param name="categories">Flags that specify what content should be serialized.</param>
		/// <returns>True if the state appearance should be serialized.</returns>
		protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
		{
			if (base.ShouldSerialize(categories))
				return true;

			// A state holding only resource names, with no appearance properties, still serializes
			// when resources are requested.
			if ((categories & StyleLibraryCategories.Resources) != 0 && this.HasResources)
				return true;

			return false;
		}

		#endregion Base Class Overrides

		#region State

		/// <summary>
		/// This class represents both role states and resource appearances.
		/// In resource appearances this property holds the names of resources 
		/// that represent the resources of this resource. A role state may also have 
		/// resources.
		/// </summary>
		private IGStringCollection resources;

		#endregion State

		#region Constructors

		/// <summary>
		/// Initializes a new instance of a <see cref="StateInfo"/>.
		/// </summary>
		internal StateInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of a <see cref="StateInfo"/>. 
		/// </summary>
		/// <param name="appearanceFlags">The flags that contains which appearance properties should have values. </param>
		/// <param name="appearanceValues">An array containing the values of the appearance properties.</param>
		internal StateInfo( AppearancePropFlags appearanceFlags, object [] appearanceValues )
			: base( appearanceFlags, appearanceValues )
		{
		}

		#endregion Constructors

		#region Public/Internal Members

		/// <summary>
		/// Returns true if the appearance has resources.
		/// </summary>
		internal bool HasResources
		{
			get
			{
				// Checks the field directly so that asking does not create an empty collection.
				return this.resources != null && this.resources.Count > 0;
			}
		}

		/// <summary>
		/// The collection of resource names in the library for a resource appearance.
		/// </summary>
		internal IGStringCollection Resources
		{
			get
			{
				// Created on first access; HasResources avoids this allocation.
				if (this.resources == null)
					this.resources = new IGStringCollection();

				return this.resources;
			}
		}

		/// <summary>
		/// Creates a new <see cref="StateInfo"/> initialized from an XmlReader.
		/// </summary>
		/// <param name="reader">The XmlReader to initialize this instance from.</param>
		/// <param name="parseInfo">Context information for the parse operation.</param>
		/// <returns>An initialized <see cref="StateInfo"/>.</returns>
		internal static StateInfo Create(XmlReader reader, StyleParseInfo parseInfo)
		{
			// A missing name attribute resets RoleState to Normal, skips the element and returns
			// null.
			if (reader.AttributeCount == 0 || !reader.MoveToAttribute("name"))
			{
				parseInfo.RoleState = RoleState.Normal;
				reader.Skip();
				return null;
			}

			object value = parseInfo.ParseEnum(typeof(RoleState), reader.Value);
			// ParseEnum returns null only in lenient mode; otherwise an invalid name throws.
			if (value == null)
			{
				reader.Skip();
				return null;
			}

			parseInfo.RoleState = (RoleState)value;
			StateInfo stateInfo = new StateInfo();
			AppearanceInfo.LoadContents(reader, parseInfo, stateInfo, "state");
			return stateInfo;
		}

		/// <summary>
		/// Creates a resource from an existing resource appearance.
		/// </summary>
		/// <param name="owner">The owner of this resource appearance.</param>
		/// <param name="resourceName">The name to assign to the new resource.</param>
		/// <param name="propertiesToCopy">The properties to copy to the new resource.</param>
		/// <param name="resetAndUseResource">If true, the properties in this resource appearance are 
		/// reset and the resource appearance is updated to contain the new resource.</param>
		/// <returns>A new resource.</returns>
		internal ResourceInfo CreateResource(StyleLibraryInfo owner, string resourceName, AppearancePropFlags propertiesToCopy, bool resetAndUseResource)
		{
			// Adds the resource to the owner and copies only the selected properties into it.
			ResourceInfo resource = owner.AddResource(resourceName);
			resource.InitializeFrom(this, propertiesToCopy);

			if (resetAndUseResource)
			{
				// Clears the copied properties here and puts the new resource first in the list.
				// Insert throws if the name is already listed, after the resource was added and
				// the properties reset.
				this.Reset(propertiesToCopy);
				this.Resources.Insert(0, resourceName);
			}

			return resource;
		}

		#endregion Public/Internal Members

		#region Private Members

		/// <summary>
		/// Loads resources and delegates to the base class to load appearance properties.
		/// </summary>
		/// <param name="reader">The XmlReader to load data from.</param>
		/// <param name="parseInfo">Context information for the parse operation.</param>
		protected override void ParseElement(XmlReader reader, StyleParseInfo parseInfo)
		{
			// Only a non-empty resources element is handled here; everything else goes to the base
			// class.
			if ( reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement && reader.LocalName == "resources" )
			{
				// Load the resources only if the specified load options specify 
				// it via the serializable categories
				if ( ( parseInfo.Categories & StyleLibraryCategories.Resources ) != 0 )
				{
					// Reads until the matching end tag. Empty names are ignored, and Add throws on
					// a duplicate name.
					while ( reader.Read() )
					{
						if ( reader.NodeType == XmlNodeType.Element )
						{
							if ( reader.LocalName == "name" && !reader.IsEmptyElement )
							{
								string resourceName = reader.ReadString();
								if ( resourceName != null && resourceName.Length > 0 )
									this.Resources.Add(resourceName);
							}
						}
						else if ( reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "resources" )
							break;
					}
				}
				else
					reader.Skip();
			}
			else
				base.ParseElement(reader, parseInfo);
		}

		/// <summary>
		/// Saves the contents of this AppearanceInfo to the specified XmlWriter.
		/// </summary>
		/// <param name="saveInfo">The save context information.</param>
		/// <param name="name">The name of the state.</param>
		protected internal override void Save(StyleSaveInfo saveInfo, string name)
		{
			XmlWriter writer = saveInfo.Writer;

			writer.WriteStartElement("state");
			writer.WriteAttributeString("name", name);

			this.SaveContents(writer);
			// Resources are written after the appearance contents, inside the state element, only
			// when present and when the Resources category is selected.
			if (this.HasResources && saveInfo.ShouldSave(StyleLibraryCategories.Resources))
			{
				writer.WriteStartElement("resources");
				for (int j = 0; j < resources.Count; ++j)
				{
					writer.WriteElementString("name", resources[j]);
				}

				writer.WriteEndElement();
			}
			
			writer.WriteEndElement();
		}

		#endregion Private Members
	}
}
