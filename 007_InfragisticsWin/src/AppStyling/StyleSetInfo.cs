/*
 * Holds one named style set of a style library. It keeps a few set-wide rendering settings, a
 * BasedOn link to another set, three name-keyed tables (styles, component styles and shared
 * objects) and the list of components the set targets. Create reads a styleSet element from XML.
 * Depending on the load option, the child content is kept as raw text and parsed on first access
 * through EnsureParsed, parsed to validate and then dropped, or parsed straight from the reader.
 * Target components are mirrored in the owning library, so adding, removing or renaming targets
 * here is echoed to the owner. Save writes the set back as a styleSet element.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

using System.Xml;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;

#endregion Using directives

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A single style set. Its XML round-trip goes through Create and Save, the Save,
	/// ShouldSerialize and OnDispose overrides tie it into the StyleInfoBase serialization and
	/// disposal flow, and its child content may stay as unparsed text until an accessor needs it.
	/// </summary>
	internal class StyleSetInfo : StyleInfoBase
	{
		#region Member Variables
		private string name;
		private ViewStyle viewStyle;
		private ResolutionOrder resolutionOrder;
		private DefaultableBoolean useOsThemes;
		private DefaultableBoolean useFlatMode;
		private HeaderStyle headerStyle;
		private UIElementButtonStyle buttonStyle;
		/// <summary>
		/// Name of another style set in the same owner. GetBasedOnStyleSet looks it up through the
		/// owner, so it only resolves when an owner is present.
		/// </summary>
		private string basedOn;

		/// <summary>
		/// The three tables are keyed by item name and stay null until their lazy properties first
		/// touch them. Code that reads the fields directly must first make sure a property or an
		/// EnsureParsed path has created them.
		/// </summary>
		private StyleUtilities.StyleHashtable<string, StyleInfo> styleTable;
		private StyleUtilities.StyleHashtable<string, ComponentStyleInfo> componentStyleTable;
		private StyleUtilities.StyleHashtable<string, SharedObjectStyleInfo> sharedObjectTable;
		// The unparsed value is used to hold unparsed external data. Data is only
		// parsed when we need it. A non-null unparsed value is used to indicate that
		// the state of the object is unparsed. Once the unparsed value is parsed, the
		// value is null'ed out.
		private string unparsedValue;

		// The owner is used for validation. We allow this to be null so a style set
		// can stand on its own.
		StyleLibraryInfo owner;

		// A list of control names that this style set has been setup to format.
		//
		private IGStringCollection targetComponents;

		/// <summary>
		/// Glyph settings are saved and loaded as string child elements through StyleUtilities
		/// rather than as attributes.
		/// </summary>
		private GlyphInfoBase checkBoxGlyphInfo;
		private GlyphInfoBase radioButtonGlyphInfo;
		#endregion Member Variables

		#region Static Properties
		// Use the framework Empty pattern.
		//
		internal readonly static StyleSetInfo Empty = new StyleSetInfo(null);
		#endregion Static Properties

		#region Constructor
		/// <summary>
		/// Creates an unnamed set. Empty itself is built this way with a null owner, so it
		/// validates nothing and registers no targets.
		/// </summary>
		internal StyleSetInfo(StyleLibraryInfo owner) : this(owner, null)
		{
		}
		/// <summary>
		/// A null owner is allowed. Every setter and target method that reaches the owner then has
		/// to cope with it being absent.
		/// </summary>
		internal StyleSetInfo(StyleLibraryInfo owner, string name)
		{
			this.owner = owner;
			this.name = name;
		}
		#endregion Constructor

		#region Properties
		#region Public Properties
		#region BasedOn
		/// <summary>
		/// Gets or sets the name of the <see cref="StyleSetInfo"/>
		/// from which this item is inheriting.
		/// </summary>
		public string BasedOn
		{
			get
			{
				return this.basedOn;
			}
			set
			{
				// Validation runs before the field changes, so an exception from the owner leaves
				// the old value in place.
				if (this.owner != null)
					this.owner.ValidateBasedOnChange(this, value);

				this.basedOn = value;
			}
		}
		#endregion BasedOn

		#region IsEmpty
		/// <summary>
		/// Returns true if this is the shared empty <see cref="StyleSetInfo"/> object.
		/// </summary>
		/// <remarks>
		/// <para>The empty <see cref="StyleSetInfo"/> object can be accessed via <see cref="StyleSetInfo.Empty"/>.</para>
		/// </remarks>
		public bool IsEmpty
		{
			get
			{
				// Identity test against the shared Empty instance. The casts to object force a
				// reference comparison, so another set with the same contents is never treated as
				// empty.
				return (object)Empty == (object)this;
			}
		}
		#endregion IsEmpty
		#endregion Public Properties

        #region Internal Properties

        #region Name
        // This is needed for copying style properties from a style set to
        // a column or row in appropriate events.
        // 
        internal string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				// The owner validates the new name first. An exception here leaves both the name
				// and the owner's target registrations unchanged.
				if (this.owner != null)
					this.owner.ValidateNameChange(this, value);

				this.name = value;

				// The owner keys target components by style set name. After a rename, each
				// component is removed and re-added under the new name; for example, targets
				// "grid" and "tree" on set "A" renamed to "B" end up registered against "B".
				if (null != this.targetComponents && null != this.owner)
				{
					for (int i = 0; i < this.targetComponents.Count; i++)
					{
						this.owner.RemoveTargetComponent(this.targetComponents[i]);
						this.owner.AddTargetComponent(value, this.targetComponents[i]);
					}
				}
			}
		}
		#endregion Name

		#region Owner
		internal StyleLibraryInfo Owner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion Owner

        #endregion Internal Properties
        
        #region Protected Properties
		#region ResolutionOrder
		/// <summary>
		/// Gets or sets how the properties will be resolved.
		/// </summary>
		public ResolutionOrder ResolutionOrder
		{
			get
			{
				return this.resolutionOrder;
			}
			set
			{
				this.resolutionOrder = value;
			}
		}
		#endregion ResolutionOrder

		#region ButtonStyle
		/// <summary>
		/// Gets or sets the button style.
		/// </summary>
        public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				this.buttonStyle = value;
			}
		}
		#endregion // ButtonStyle

		#region HeaderStyle
		/// <summary>
		/// Gets or sets how the header is rendered.
		/// </summary>
		public HeaderStyle HeaderStyle
		{
			get
			{
				return this.headerStyle;
			}
			set
			{
				this.headerStyle = value;
			}
		}
		#endregion HeaderStyle

		#region UseFlatMode
		/// <summary>
		/// Specifies whether the cells and the header will be drawn
		/// using flat mode or whether appearance will be used.
		/// </summary>
		public DefaultableBoolean UseFlatMode
		{
			get
			{
				return this.useFlatMode;
			}
			set
			{
				this.useFlatMode = value;
			}
		}
		#endregion UseFlatMode

		#region UseOsThemes
		/// <summary>
		/// Specifies whether the controls using this style will drawn themselves
		/// using the themes defined in the operating system.
		/// </summary>
		public DefaultableBoolean UseOsThemes
		{
			get
			{
				return this.useOsThemes;
			}
			set
			{
				this.useOsThemes = value;
			}
		}
		#endregion UseOsThemes		

		#region ViewStyle
		/// <summary>
		/// Gets or sets the view style used by the controls using this style.
		/// </summary>
		public ViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				this.viewStyle = value;
			}
		}
		#endregion ViewStyle

		#region CheckBoxGlyphInfo property
		/// <summary>
		/// Use the <see cref="CheckBoxGlyphInfo"/> property to change the style of check box used by an object that uses this <see cref="StyleSetInfo"/>.
		/// </summary>
		public GlyphInfoBase CheckBoxGlyphInfo
		{
			get { return this.checkBoxGlyphInfo; }
			set { this.checkBoxGlyphInfo = value; }
		}
		#endregion // CheckBoxGlyphInfo property

		#region RadioButtonGlyphInfo property
		/// <summary>
		/// Use the <see cref="RadioButtonGlyphInfo"/> property to change the style of radio button used by an object that uses this <see cref="StyleSetInfo"/>.
		/// </summary>
		public GlyphInfoBase RadioButtonGlyphInfo
		{
			get { return this.radioButtonGlyphInfo; }
			set { this.radioButtonGlyphInfo = value; }
		}
		#endregion // RadioButtonGlyphInfo property
		#endregion Protected Properties
        
        #region Private Properties
        private StyleUtilities.StyleHashtable<string, ComponentStyleInfo> ComponentStyleTable
		{
			get
			{
				// Created on first access with an initial capacity of 5. After any call through
				// this property the field is guaranteed non-null, which the createIfNull paths and
				// Save rely on.
				if (this.componentStyleTable == null)
					this.componentStyleTable = StyleUtilities.CreateHashtable<string, ComponentStyleInfo>(5);

				return this.componentStyleTable;
			}
		}

        private StyleUtilities.StyleHashtable<string, StyleInfo> StyleTable
		{
			get
			{
				if (this.styleTable == null)
					this.styleTable = StyleUtilities.CreateHashtable<string, StyleInfo>(5);

				return this.styleTable;
			}
		}

		private StyleUtilities.StyleHashtable<string, SharedObjectStyleInfo> SharedObjectTable
		{
			get
			{
				// Unlike the other two tables, this one is created without a capacity hint.
				if (this.sharedObjectTable == null)
					this.sharedObjectTable = StyleUtilities.CreateHashtable<string, SharedObjectStyleInfo>();

				return this.sharedObjectTable;
			}
		}

		private IGStringCollection TargetComponents
		{
			get
			{
				// Lazily created, so a set that never gets a target keeps the field null. Save and
				// ShouldSerializeTargetComponents test the field for that reason.
				if (null == this.targetComponents)
					this.targetComponents = new IGStringCollection();

				return this.targetComponents;
			}
		}
		#endregion Private Properties
		#endregion Properties

		#region Methods
		#region Public Methods
		#endregion Public Methods

		#region Internal Methods
		#region AddTargetComponent
		internal void AddTargetComponent(string component)
		{
			// Duplicates are ignored. The component is registered with the owner before it is
			// added to the local list, so the two lists are kept in step.
			if (this.TargetComponents.Contains(component) == false)
			{
				this.Owner.AddTargetComponent(this.name, component);
				this.TargetComponents.Add(component);
			}
		}
		#endregion AddTargetComponent

		#region Clone
		internal StyleSetInfo Clone(StyleLibraryInfo owner)
		{
			StyleSetInfo clone = new StyleSetInfo(owner);

			// Copies the scalar settings and the glyph references. The clone gets the same owner
			// argument as its constructor parameter, not this set's owner.
			clone.basedOn = this.basedOn;
			clone.name = this.name;
			clone.headerStyle = this.headerStyle;
			clone.resolutionOrder = this.resolutionOrder;
			// The tables themselves are not carried over; only the unparsed text is. A clone of a
			// still-unparsed set therefore builds its own tables from that text when first
			// accessed.
			clone.unparsedValue = this.unparsedValue;
			clone.viewStyle = this.viewStyle;
			clone.useOsThemes = this.useOsThemes;
			clone.useFlatMode = this.useFlatMode;
			clone.buttonStyle = this.buttonStyle;
			clone.checkBoxGlyphInfo = this.checkBoxGlyphInfo;
			clone.radioButtonGlyphInfo = this.radioButtonGlyphInfo;

			// The target list is copied through its own Clone, so adding to or removing from the
			// clone's list does not change this set's list.
			if (null != this.targetComponents)
				clone.targetComponents = (IGStringCollection)this.targetComponents.Clone( );

			return clone;
		}
		#endregion Clone

		#region Create
		/// <summary>
		/// Reads one styleSet element whose attributes carry the set-wide settings and whose
		/// children hold the tables. The reader must sit on that element. On return it has moved
		/// past the element in every path shown.
		/// </summary>
		internal static StyleSetInfo Create(XmlReader reader, StyleParseInfo parseInfo)
		{
			// there should always be a name
			//
			if (!reader.MoveToAttribute("name"))
			{
				// Call reader.skip to increment the reading pointer beyond the nested element
				reader.Skip();

				// A styleSet without a name attribute is skipped whole and yields the shared Empty
				// instance rather than a new set.
				return Empty;
			}

            // After MoveToAttribute the reader's Value is the name attribute's text. This becomes
            // the set's name at construction.
            string name = reader.Value;
			string basedOn = null;

			StyleSetInfo styleSet = new StyleSetInfo(parseInfo.Library, name);

			// process all the attributes
			//
			reader.MoveToFirstAttribute();
            do
            {
                if ("viewStyle" == reader.LocalName)
                {
                    // A null result from ParseEnum leaves the field at its default, so an
                    // unrecognised value is treated as if the attribute were absent.
                    object objViewStyle = parseInfo.ParseEnum(typeof(ViewStyle), reader.Value);
                    if (objViewStyle != null)
                        styleSet.viewStyle = (ViewStyle)objViewStyle;
                }
				else if ("resolutionOrder" == reader.LocalName)
				{
                    object objResolutionOrder = parseInfo.ParseEnum(typeof(ResolutionOrder), reader.Value);
                    if (objResolutionOrder != null)
                        styleSet.resolutionOrder = (ResolutionOrder)objResolutionOrder;
                }
				else if ("headerStyle" == reader.LocalName)
				{
                    object objHeaderStyle = parseInfo.ParseEnum(typeof(HeaderStyle), reader.Value);
                    if (objHeaderStyle != null)
                        styleSet.headerStyle = (HeaderStyle)objHeaderStyle;
                }
				else if ( "buttonStyle" == reader.LocalName )
				{
                    object objButtonStyle = parseInfo.ParseEnum(typeof(UIElementButtonStyle), reader.Value);
                    if (objButtonStyle != null)
                        styleSet.buttonStyle = (UIElementButtonStyle)objButtonStyle;
                }
				else if ("name" == reader.LocalName)
				{
					// Re-reading the name here only updates the local used for the basedOn
					// comparison below; the set was already constructed with the name found
					// earlier.
					name = reader.Value;
				}
				else if ("basedOn" == reader.LocalName)
				{
					basedOn = reader.Value;
				}
				else if ("useOsThemes" == reader.LocalName)
				{
					// The two flags are assigned whatever ParseDefaultableBool returns, with no
					// null check, unlike the enum attributes above.
					styleSet.useOsThemes = parseInfo.ParseDefaultableBool(reader.Value);
				}
				else if ("useFlatMode" == reader.LocalName)
				{
					styleSet.useFlatMode = parseInfo.ParseDefaultableBool(reader.Value);
				}
			} while (reader.MoveToNextAttribute());


			// We have already parsed the based on so just use it here.
			//
			if (false == StyleUtilities.AreEqual(name, basedOn))
				styleSet.basedOn = basedOn;

			// Published on the parse info so that nested parsing of styles and other children can
			// see which set they belong to. It is cleared again once the content is handled.
			parseInfo.StyleSet = styleSet;

			// the element is done, either
			//
			reader.MoveToElement( );
			if (false == reader.IsEmptyElement)
			{
				// process the content,
				//
				// Support dynamically loading xml.
				//
                switch (parseInfo.LoadOption)
                {
                    case (StyleLoadOption.None):

                        // ReadInnerXml returns the children as text and moves the reader past the
                        // end tag. The set then stays unparsed until an accessor calls
                        // EnsureParsed.
                        styleSet.unparsedValue = reader.ReadInnerXml();

                        // An element with no content yields an empty string. That is turned into
                        // null, which marks the set as already parsed. Otherwise only the
                        // targetComponent entries are parsed now (parseOnlyTargets is true), so
                        // the library learns the targets without loading the tables.
                        if (styleSet.unparsedValue != null && styleSet.unparsedValue.Length == 0)
                            styleSet.unparsedValue = null;
                        else
                            LoadContents(styleSet, parseInfo, true);

                        break;
                    
                    case (StyleLoadOption.ValidateAndDiscard):

                        // The content is kept as text and then fully parsed to validate it.
                        // Because the parse info's option is ValidateAndDiscard, LoadContents
                        // disposes the tables afterwards and keeps the text for a later
                        // EnsureParsed.
                        styleSet.unparsedValue = reader.ReadInnerXml();
                        if (styleSet.unparsedValue != null && styleSet.unparsedValue.Length == 0)
                            styleSet.unparsedValue = null;
						else
						{
							LoadContents(styleSet, parseInfo, false);
						}

                        break;

                    case (StyleLoadOption.ValidateAndStore):

                        // Parses directly from the live reader. That call stops on the styleSet
                        // end tag.
                        LoadContents(styleSet, reader, parseInfo, false);

						// Reading past the styleSet end tag leaves the caller positioned at the
						// next sibling, matching where ReadInnerXml or Read leaves it in the other
						// paths.
						if ( reader.NodeType == XmlNodeType.EndElement &&
							reader.LocalName == "styleSet" )
						{
							// Read past the styleSet end element.
							//
							reader.Read();
						}
						break;
				}

			}
			else
			{
				// just read past it
				//
				reader.Read();
			}
			parseInfo.StyleSet = null;

			return styleSet;
		}
		#endregion Create

		#region GetBasedOnStyleSet
		/// <summary>
		/// Returns null when there is no owner or no basedOn. Otherwise it returns whatever the
		/// owner's lookup gives for that name.
		/// </summary>
		internal StyleSetInfo GetBasedOnStyleSet()
		{
			if (null != this.owner && null != this.basedOn)
				return this.owner.GetStyleSet(this.basedOn);

			return null;
		}
		#endregion GetBasedOnStyleSet

		#region ComponentStyles Accessors
		internal ComponentStyleInfo GetComponentStyle( string name )
		{
			return this.GetComponentStyle( name, true );
		}

		internal ComponentStyleInfo GetComponentStyle( string name, bool ensureParsed )
		{
			return this.GetComponentStyle( name, ensureParsed, false );
		}

		/// <summary>
		/// By default the table is parsed first, so stored text is loaded before the lookup. With
		/// createIfNull a missing name gets a fresh empty entry. Without it the result is null for
		/// an unknown name.
		/// </summary>
		internal ComponentStyleInfo GetComponentStyle( string name, bool ensureParsed, bool createIfNull )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			ComponentStyleInfo css;

			if ( !this.ComponentStyleTable.TryGetValue( name, out css ) && createIfNull )
			{
				css = new ComponentStyleInfo( );
				// The TryGetValue above went through the ComponentStyleTable property, so the
				// field is non-null by the time it is used directly here.
				this.componentStyleTable.Add( name, css );
			}

			return css;
		}

		/// <summary>
		/// Passing false counts only what is loaded so far. That can be zero for a set whose
		/// content is still unparsed text.
		/// </summary>
		internal int GetComponentStyleCount( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			return this.ComponentStyleTable.Count;
		}

		internal int GetComponentStyleCount( )
		{
			return this.GetComponentStyleCount( true );
		}

		/// <summary>
		/// The enumerator runs over the live table, so adding or removing entries while enumerating
		/// follows the usual Dictionary rules.
		/// </summary>
		internal IDictionaryEnumerator GetComponentStyleEnumerator( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			return this.ComponentStyleTable.GetEnumerator( );
		}

		internal IDictionaryEnumerator GetComponentStyleEnumerator( )
		{
			return this.GetComponentStyleEnumerator( true );
		}
		#endregion // ComponentStyles Accessors

		#region Style Accessors
		internal StyleInfo GetStyle( string name )
		{
			return this.GetStyle( name, true );
		}

		internal StyleInfo GetStyle( string name, bool ensureParsed )
		{
			return this.GetStyle( name, ensureParsed, false );
		}

		/// <summary>
		/// Same pattern as GetComponentStyle. New entries are built with this set passed to the
		/// StyleInfo constructor.
		/// </summary>
		internal StyleInfo GetStyle( string name, bool ensureParsed, bool createIfNull )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			StyleInfo style;

			if ( !this.StyleTable.TryGetValue( name, out style ) && createIfNull )
			{
				style = new StyleInfo( this );
				this.styleTable.Add( name, style );
			}

			return style;
		}

		internal int GetStyleCount( )
		{
			return this.GetStyleCount( true );
		}

		internal int GetStyleCount( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			return this.StyleTable.Count;
		}

		internal IDictionaryEnumerator GetStyleEnumerator( )
		{
			return this.GetStyleEnumerator( true );
		}

		internal IDictionaryEnumerator GetStyleEnumerator( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			return this.StyleTable.GetEnumerator( );
		}
		#endregion // Style Accessors

		#region SharedObject Accessors
		internal SharedObjectStyleInfo GetSharedObject( string name )
		{
			return this.GetSharedObject( name, true );
		}

		internal SharedObjectStyleInfo GetSharedObject( string name, bool ensureParsed )
		{
			return this.GetSharedObject( name, ensureParsed, false );
		}

		/// <summary>
		/// Same pattern as GetComponentStyle, applied to the shared object table.
		/// </summary>
		internal SharedObjectStyleInfo GetSharedObject( string name, bool ensureParsed, bool createIfNull )
		{
			if ( ensureParsed )
				EnsureParsed( );

			SharedObjectStyleInfo sharedObject;

			if ( !this.SharedObjectTable.TryGetValue( name, out sharedObject ) && createIfNull )
			{
				sharedObject = new SharedObjectStyleInfo( );
				this.sharedObjectTable.Add( name, sharedObject );
			}

			return sharedObject;
		}

		internal int GetSharedObjectCount( )
		{
			return this.GetSharedObjectCount( true );
		}

		internal int GetSharedObjectCount( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			return this.SharedObjectTable.Count;
		}

		internal IDictionaryEnumerator GetSharedObjectEnumerator( )
		{
			return GetSharedObjectEnumerator( true );
		}

		internal IDictionaryEnumerator GetSharedObjectEnumerator( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed( );

			return this.SharedObjectTable.GetEnumerator( );
		}
		#endregion // SharedObject Accessors

		#region GetTargetComponents
		/// <summary>
		/// Touching TargetComponents creates the list if needed, so a set with no targets returns
		/// an empty array, not null.
		/// </summary>
		internal string[ ] GetTargetComponents( )
		{
			return this.TargetComponents.ToArray( );
		}
		#endregion GetTargetComponents

		#region OnColorCategoryRenamed
		internal void OnColorCategoryRenamed(string oldName, string newName)
		{
			// Parsing first ensures that styles still held as text are loaded into the table and
			// receive the rename too. The next three methods use the same pattern for removals and
			// resource changes.
			IDictionaryEnumerator styleEnumerator = this.GetStyleEnumerator(true);
			while (styleEnumerator.MoveNext())
			{
				StyleInfo style = (StyleInfo)styleEnumerator.Value;
				style.OnColorCategoryRenamed(oldName, newName);
			}
		}
		#endregion OnColorCategoryRenamed

		#region OnColorCategoryRemoved
		/// <summary>
		/// Every parsed style is told about the removed color category, so each one can react to
		/// the name being gone.
		/// </summary>
		internal void OnColorCategoryRemoved(string name)
		{
			IDictionaryEnumerator styleEnumerator = this.GetStyleEnumerator(true);
			while (styleEnumerator.MoveNext())
			{
				StyleInfo style = (StyleInfo)styleEnumerator.Value;
				style.OnColorCategoryRemoved(name);
			}
		}
		#endregion OnColorCategoryRemoved

		#region OnResourceRemoved
		/// <summary>
		/// Forces a parse, then passes the removed resource name to every style in the table.
		/// </summary>
		internal void OnResourceRemoved(string resourceName)
		{
			IDictionaryEnumerator styleEnumerator = this.GetStyleEnumerator(true);
			while (styleEnumerator.MoveNext())
			{
				StyleInfo style = (StyleInfo)styleEnumerator.Value;
				style.OnResourceRemoved(resourceName);
			}
		}
		#endregion OnResourceRemoved

		#region OnResourceRenamed
		/// <summary>
		/// Forces a parse, then passes the old and new resource names to every style in the table.
		/// </summary>
		internal void OnResourceRenamed(string oldName, string newName)
		{
			IDictionaryEnumerator styleEnumerator = this.GetStyleEnumerator(true);
			while (styleEnumerator.MoveNext())
			{
				StyleInfo style = (StyleInfo)styleEnumerator.Value;
				style.OnResourceRenamed(oldName, newName);
			}
		}
		#endregion OnResourceRenamed

		#region RemoveAllTargetComponents
		/// <summary>
		/// Each component is unregistered from the owner by component name before the local list is
		/// emptied. A set that never had targets does nothing.
		/// </summary>
		internal void RemoveAllTargetComponents()
		{
			if (null != this.targetComponents)
			{
				for (int i = 0; i < this.targetComponents.Count; i++)
					this.Owner.RemoveTargetComponent(this.targetComponents[i]);

				this.targetComponents.Clear();
			}
		}
		#endregion RemoveAllTargetComponents


		#region RemoveComponentStyle
		/// <summary>
		/// A component style and a target component with the same name are treated as linked, so
		/// removing the style also drops the target and its registration with the owner.
		/// </summary>
		internal void RemoveComponentStyle( string name )
		{
			this.EnsureParsed( );

			// After EnsureParsed the field may still be null if no component style was ever parsed
			// or created. In that case there is nothing to remove.
			if ( this.componentStyleTable != null )
			{
				this.componentStyleTable.Remove( name );

				// Also remove the corresponding target component.
				//
				if ( this.TargetComponents.Contains( name ) )
					this.RemoveTargetComponent( name );
			}
		}
		#endregion RemoveComponentStyle

		#region RemoveStyle
		internal void RemoveStyle( string name )
		{
			// Parsing first means a style still held as text can be removed. Otherwise a later
			// parse would bring it back.
			this.EnsureParsed( );

			if ( null != this.styleTable )
				this.styleTable.Remove( name );
		}
		#endregion RemoveStyle

		#region RemoveSharedObject
		internal void RemoveSharedObject( string name ) 
		{
			// Same as RemoveStyle, applied to the shared object table.
			this.EnsureParsed( );

			if ( null != this.sharedObjectTable )
				this.sharedObjectTable.Remove( name );
		}
		#endregion RemoveSharedObject

		#region RemoveTargetComponent

		/// <summary>
		/// Only components in this set's list are unregistered from the owner, so a component
		/// targeted by another set is left alone.
		/// </summary>
		internal void RemoveTargetComponent(string component)
		{
			if (this.TargetComponents.Contains(component))
			{
				this.Owner.RemoveTargetComponent(component);
				this.TargetComponents.Remove(component);
			}
		}
		#endregion RemoveTargetComponent

		#region Save
		/// <summary>
		/// The name parameter is not used. The set writes its own name field.
		/// </summary>
		protected internal override void Save(StyleSaveInfo saveInfo, string name)
		{
			XmlWriter writer = saveInfo.Writer;

			// XmlWriter requires attributes to be written before any child content, so all the
			// set-wide settings are written first and the child elements follow. Settings left at
			// their Default value are omitted and read back as the default.
			writer.WriteStartElement("styleSet");

			// name
			//
			if (null != this.name && this.name.Length > 0)
				writer.WriteAttributeString("name", this.name);

			// buttonStyle
			//
			if ( this.buttonStyle != UIElementButtonStyle.Default )
				writer.WriteAttributeString( "buttonStyle", this.buttonStyle.ToString( ) );

			// headerStyle
			//
			if (HeaderStyle.Default != this.headerStyle)
				writer.WriteAttributeString("headerStyle", this.headerStyle.ToString());

			// resolutionOrder
			//
			if (ResolutionOrder.Default != this.resolutionOrder)
				writer.WriteAttributeString("resolutionOrder", this.resolutionOrder.ToString());

			// viewStyle
			//
			if (ViewStyle.Default != this.viewStyle)
				writer.WriteAttributeString("viewStyle", this.viewStyle.ToString());

			// basedOn
			//
			if (null != this.basedOn && this.basedOn.Length > 0)
				writer.WriteAttributeString("basedOn", this.basedOn);

			// useOsThemes
			//
			if (DefaultableBoolean.Default != this.useOsThemes)
				writer.WriteAttributeString("useOsThemes", this.useOsThemes.ToString());

			// useFlatMode
			//
			if (DefaultableBoolean.Default != this.useFlatMode)
				writer.WriteAttributeString("useFlatMode", this.useFlatMode.ToString());

			// Save the check box glyph info using its string representation.
			// 
			if ( null != this.checkBoxGlyphInfo )
			{
				writer.WriteElementString( "checkBoxGlyphInfo", StyleUtilities.ConvertGlyphInfoToString( this.checkBoxGlyphInfo ) );
			}

			// Save the radio button glyph info using its string representation.
			// 
			if ( null != this.radioButtonGlyphInfo )
			{
				writer.WriteElementString( "radioButtonGlyphInfo", StyleUtilities.ConvertGlyphInfoToString( this.radioButtonGlyphInfo ) );
			}

			// COMPONENT STYLES
			//
			if ( ShouldSerializeComponentStyles( saveInfo.Options ) )
			{
				writer.WriteStartElement( "componentStyles" );

				// Save in sorted order so we can detect differences in case the user moves around
				// styles in the StyleDesigner's ui.
				//
				System.Collections.Generic.Dictionary<string, ComponentStyleInfo>.KeyCollection styleSetNames = this.componentStyleTable.Keys;
				// Sorting the keys makes the output order depend only on the names. For example,
				// entries added as "Grid", "Button" are written "Button", "Grid".
				List<string> sortedNames = new List<string>( styleSetNames );
				sortedNames.Sort( );

				foreach ( string key in sortedNames )
				{
					ComponentStyleInfo componentStyle = this.componentStyleTable[key];

					// An entry with nothing to write is skipped unless SaveEmptyElements asks for
					// every entry. The enclosing element is still written because the check above
					// found at least one entry worth saving.
					if ( componentStyle.ShouldSerialize( saveInfo.Options ) || saveInfo.SaveEmptyElements )
					{
						componentStyle.Save( saveInfo, key );
					}
				}

				writer.WriteEndElement();
			}

			// STYLES
			//
			if ( ShouldSerializeStyles( saveInfo.Options ) )
			{
				writer.WriteStartElement( "styles" );

				// Save in sorted order so we can detect differences in case the user moves around
				// styles in the StyleDesigner's ui.
				//
				System.Collections.Generic.Dictionary<string, StyleInfo>.KeyCollection styleSetNames = this.styleTable.Keys;
				List<string> sortedNames = new List<string>( styleSetNames );
				sortedNames.Sort( );

				foreach ( string key in sortedNames )
				{
					StyleInfo style = this.styleTable[key];

					// A style is skipped unless it has something to write or SaveEmptyElements is
					// set.
					if ( style.ShouldSerialize( saveInfo.Options ) || saveInfo.SaveEmptyElements )
					{
						style.Save( saveInfo, key );
					}
				}

				writer.WriteEndElement();
			}

			// SHARED OBJECTS STYLES
			//
			if ( ShouldSerializeSharedObjects( saveInfo.Options ) )
			{
				writer.WriteStartElement( "sharedObjects" );

				// Save in sorted order so we can detect differences in case the user moves around
				// styles in the StyleDesigner's ui.
				//
				System.Collections.Generic.Dictionary<string, SharedObjectStyleInfo>.KeyCollection styleSetNames = this.sharedObjectTable.Keys;
				List<string> sortedNames = new List<string>( styleSetNames );
				sortedNames.Sort( );

				foreach ( string key in sortedNames )
				{
					SharedObjectStyleInfo sharedObject = this.sharedObjectTable[key];

					// A shared object is skipped unless it has something to write or
					// SaveEmptyElements is set.
					if ( sharedObject.ShouldSerialize( saveInfo.Options ) || saveInfo.SaveEmptyElements )
					{
						sharedObject.Save( saveInfo, key );
					}
				}


				writer.WriteEndElement();
			}

			// TARGET COMPONENTS
			//
			if ( null != this.targetComponents && 0 !=  this.targetComponents.Count)
			{

				writer.WriteStartElement( "targetComponents" );

				for (int i = 0; i < this.targetComponents.Count; i++)
				{
					writer.WriteStartElement( "targetComponent" );

					writer.WriteAttributeString( "name", 
						this.targetComponents[i] );

					writer.WriteEndElement();
				}

				writer.WriteEndElement();			
			}

			// Closes the styleSet element opened at the start.
			writer.WriteEndElement();
		}
		#endregion Save

		#region ShouldSerialize
		/// <summary>
		/// True when anything differs from a freshly built set: a non-default setting, a non-null
		/// basedOn, a glyph info, or any table or target list that has something to save. Even an
		/// empty basedOn string counts here.
		/// </summary>
		protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
		{
			return ViewStyle.Default != this.viewStyle ||
				UIElementButtonStyle.Default != this.buttonStyle ||
				HeaderStyle.Default != this.headerStyle ||
				ResolutionOrder.Default != this.resolutionOrder ||
				DefaultableBoolean.Default != this.useFlatMode ||
				DefaultableBoolean.Default != this.useOsThemes ||
				null != this.basedOn ||
				this.ShouldSerializeComponentStyles( categories ) ||
				this.ShouldSerializeSharedObjects( categories ) ||
				this.ShouldSerializeTargetComponents( categories ) ||
				this.ShouldSerializeStyles( categories ) ||
				null != this.checkBoxGlyphInfo ||
				null != this.radioButtonGlyphInfo;
		}

		internal bool ShouldSerializeComponentStyles( StyleLibraryCategories options )
		{
			// The category check gates the whole table. Without the StyleSets flag nothing in it
			// is reported, even when entries exist. The count call also forces a parse, so the
			// enumerator below can skip parsing.
			if ( this.GetComponentStyleCount( true ) > 0 &&
                (options & StyleLibraryCategories.StyleSets) != 0 )
			{
				// check if any of the values needs to be serialized
				//
				IDictionaryEnumerator componentEnumerator = this.GetComponentStyleEnumerator( false );

				while ( componentEnumerator.MoveNext( ) )
				{
					ComponentStyleInfo componentStyle = (ComponentStyleInfo)componentEnumerator.Value;

					if ( componentStyle.ShouldSerialize( options ) )
						return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Same logic as ShouldSerializeComponentStyles, applied to the style table.
		/// </summary>
		internal bool ShouldSerializeStyles( StyleLibraryCategories options )
		{
			if ( this.GetStyleCount( true ) > 0 &&
                (options & StyleLibraryCategories.StyleSets) != 0 )
			{
				// check if any of the values needs to be serialized
				//
				IDictionaryEnumerator styleEnumerator = this.GetStyleEnumerator( false );

				while ( styleEnumerator.MoveNext( ) )
				{
					StyleInfo style = (StyleInfo)styleEnumerator.Value;

					if ( style.ShouldSerialize( options ) )
						return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Same logic as ShouldSerializeComponentStyles, applied to the shared object table.
		/// </summary>
		internal bool ShouldSerializeSharedObjects( StyleLibraryCategories options )
		{
			if ( this.GetSharedObjectCount( true ) > 0 &&
                (options & StyleLibraryCategories.StyleSets) != 0 )
			{
				// check if any of the values needs to be serialized
				//
				IDictionaryEnumerator sharedObjectEnumerator = this.GetSharedObjectEnumerator( false );

				while ( sharedObjectEnumerator.MoveNext( ) )
				{
					SharedObjectStyleInfo sharedObject = (SharedObjectStyleInfo)sharedObjectEnumerator.Value;
					
					if ( sharedObject.ShouldSerialize( options ) )
						return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Reads the field rather than the property, so asking never creates an empty list.
		/// </summary>
		internal bool ShouldSerializeTargetComponents( StyleLibraryCategories options )
		{
			return null != this.targetComponents &&
				targetComponents.Count > 0 &&
                (options & StyleLibraryCategories.StyleSets) != 0;
		}
		#endregion ShouldSerialize

		#region VerifyCanChange
		/// <summary>
		/// Because of the Conditional attribute, calls to this method are kept only where the DEBUG
		/// symbol is defined.
		/// </summary>
		[Conditional("DEBUG")]
		private void VerifyCanChange()
		{
		}
		#endregion VerifyCanChange
		#endregion Internal Methods

		#region Private Methods
		#region EnsureParsed
		/// <summary>
		/// Does nothing once the set is parsed (unparsedValue is null). Otherwise it parses the
		/// stored text fully under the None option, which clears the text at the end. Targets
		/// already registered from the earlier target-only pass are met again there.
		/// </summary>
		private void EnsureParsed()
		{
			if (null != this.unparsedValue)
			{
				StyleParseInfo parseInfo = new StyleParseInfo(StyleLoadOption.None, this.Owner);
				parseInfo.StyleSet = this;
				LoadContents( this, parseInfo, false );
			}
		}
		#endregion EnsureParsed

		#region LoadContents
		/// <summary>
		/// Parses the stored text rather than a live reader. With parseOnlyTargets true, only
		/// targetComponent entries are read and the text is kept for a later full parse.
		/// </summary>
		private static void LoadContents( StyleSetInfo styleSet, StyleParseInfo parseInfo, bool parseOnlyTargets )
		{
			// By wrapping the information in a style element we won't have to escape any of the
			// XML style data (like quotes in formulas).
			//
			XmlParserContext context = new XmlParserContext(null, null, "styles", null, null, 
				null, null, null, XmlSpace.None );
			// Fragment parsing with the Element node type lets the stored inner XML, which may
			// hold several sibling elements, be read without a single root element.
			XmlTextReader reader = new XmlTextReader( styleSet.unparsedValue, XmlNodeType.Element, context );

			LoadContents( styleSet, (XmlReader)reader, parseInfo, parseOnlyTargets );
			
			// clear discards resolved member variables.
            //
			if ( parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard )
			{
				styleSet.DisposeContents( );
				return;
			}
            
            // Clear the unparsed value since we've already parsed it.
			if ( !parseOnlyTargets )
				styleSet.unparsedValue = null;
		}
		#endregion LoadContents

		#region LoadContents
		/// <summary>
		/// Walks child nodes until the styleSet end tag or the end of input. The stored-text
		/// fragment has no styleSet end tag, so that case stops when Read returns false.
		/// </summary>
		private static void LoadContents(StyleSetInfo styleSet, XmlReader reader, StyleParseInfo parseInfo ,
			bool parseOnlyTargets )
		{
			if (false == reader.IsEmptyElement)
			{
				// move to the content of this element
				//
				reader.MoveToElement();

				bool processing = false;

				// While processing is true the loop body runs on the current node without reading.
				// A child parser that already moved the reader forward therefore does not lose the
				// node it stopped on.
				while (processing || reader.Read())
				{
					// Avoid a call to Read when we recurse into this method. Otherwise
					// we will skip an element.
					//
					processing = false;
					
					// Only element nodes and the closing styleSet tag matter. Text, comments and
					// other end tags are passed over.
					if (reader.NodeType == XmlNodeType.Element)
					{
						// TARGET COMPONENTS
						//
						if ( !( reader.LocalName == "targetComponents" ) &&
							reader.LocalName == "targetComponent" )
						{
							string component = reader.MoveToAttribute("name") ? 
								reader.Value : null;

							if (null != component)
							{
								// Make sure the target component is not already targeted by another style set.
								// 
								string targetStyleSet = parseInfo.Library.GetTargetStyleSet( component );
								// A component may be targeted by only one style set in the
								// library. A free component is registered with the library and
								// added to this set's list.
								if ( targetStyleSet == null )
								{
									parseInfo.Library.AddTargetComponent( styleSet.Name, component );
									styleSet.TargetComponents.Add( component );
								}
								else if ( parseInfo.CanThrowExceptions && !styleSet.TargetComponents.Contains( component ) )
								{
									throw new System.InvalidOperationException( SR.GetString( "ComponentTargetedMultipleStyleSet", component, targetStyleSet, styleSet.Name ) );
								}
							}
						}
						else if (false == parseOnlyTargets)
						{
							// STYLES
							//
							if (reader.LocalName == "style")
							{
								// StyleInfo.Create reports the style's name through
								// parseInfo.StyleRoleName. The name is reset afterwards so it
								// cannot leak into the next style.
								StyleInfo style = StyleInfo.Create( reader, parseInfo );
								string styleName = parseInfo.StyleRoleName;

								// An empty or missing style is dropped quietly. A missing name or
								// a duplicate name either throws or, when exceptions are not
								// allowed, keeps the first entry and ignores the later one.
								if ( null != style && ! style.IsEmpty )
								{
									if ( null == styleName || styleName.Length == 0 )
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException( SR.GetString( "EmptyStyleSetItemNameNotAllowed", "style", styleSet.Name ) );
									}
									else if ( ! styleSet.StyleTable.ContainsKey( styleName ) )
										styleSet.StyleTable[ styleName ] = style;
									else
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException( SR.GetString( "DuplicateStyleSetItemName", "style", styleName, styleSet.Name ) );
									}
								}
								// we don't want to parse the attributes
								//
								parseInfo.StyleRoleName = null;

								// signifies that we've called reader.MoveToFirstAttribuet())
								// and already parsed that attribute
								//
								processing = true;
							}
							else if (reader.LocalName == "componentStyle")
							{
								// Works like the style branch, but the name comes through
								// parseInfo.ComponentName and the loop reads again afterwards.
								ComponentStyleInfo componentStyle = ComponentStyleInfo.Create( reader, parseInfo );
								string componentName = parseInfo.ComponentName;

								if ( null != componentStyle && ! componentStyle.IsEmpty )
								{
									if ( null == componentName || componentName.Length == 0 )
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException( SR.GetString( "EmptyStyleSetItemNameNotAllowed", "componentStyle", styleSet.Name ) );
									}
									else if ( ! styleSet.ComponentStyleTable.ContainsKey( componentName ) )
										styleSet.ComponentStyleTable[ componentName ] = componentStyle;
									else
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException( SR.GetString( "DuplicateStyleSetItemName", "componentStyle", componentName, styleSet.Name ) );
									}
								}
								// we don't want to parse the attributes
								//
								parseInfo.ComponentName = null;
							}
							else if (reader.LocalName == "sharedObject")
							{
								// Works like the component style branch, with the name passed
								// through parseInfo.SharedObjectName.
								SharedObjectStyleInfo sharedObjectStyle = SharedObjectStyleInfo.Create( reader, parseInfo );
								string sharedObjName = parseInfo.SharedObjectName;

								if ( null != sharedObjectStyle && ! sharedObjectStyle.IsEmpty )
								{
									if ( null == sharedObjName || sharedObjName.Length == 0 )
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException( SR.GetString( "EmptyStyleSetItemNameNotAllowed", "sharedObject", styleSet.Name ) );
									}
									else if ( ! styleSet.SharedObjectTable.ContainsKey( sharedObjName ) )
										styleSet.SharedObjectTable[ sharedObjName ] = sharedObjectStyle;
									else
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException( SR.GetString( "DuplicateStyleSetItemName", "sharedObject", sharedObjName, styleSet.Name ) );
									}
								}
								// we don't want to parse the attributes
								//
								parseInfo.SharedObjectName = null;
							}
							else if ( "checkBoxGlyphInfo" == reader.LocalName || "radioButtonGlyphInfo" == reader.LocalName )
							{
								string str = null;
								// An empty glyph element gives a null string, which is still
								// passed to ParseGlyphInfo.
								if ( !reader.IsEmptyElement )
									str = reader.ReadString( );
								// Use the string representation to parse the value.
								// 
								GlyphInfoBase glyphInfo = StyleUtilities.ParseGlyphInfo( str );

								// After ReadString the reader sits on the matching end tag, which
								// has the same local name. This test therefore still tells the two
								// glyph elements apart.
								if ( "checkBoxGlyphInfo" == reader.LocalName )
									styleSet.CheckBoxGlyphInfo = glyphInfo;
								else
									styleSet.RadioButtonGlyphInfo = glyphInfo;
							}
						}
					}
					else if (reader.NodeType == XmlNodeType.EndElement)
					{
						// End tags of nested elements are ignored. Only the styleSet closing tag
						// ends the loop, leaving the reader on it.
						if (reader.LocalName == "styleSet" )
						{
							// we've reached the end element for our parent element so bail out
							//
							break;
						}
					}
				}
			}
		}
		#endregion LoadContents

		#region DisposeContents
		/// <summary>
		/// Releases all three tables together. It is used both after a validate-and-discard parse
		/// and when the set itself is disposed.
		/// </summary>
		private void DisposeContents()
		{
            StyleUtilities.DisposeHashtable<string, ComponentStyleInfo>(this.componentStyleTable);
			StyleUtilities.DisposeHashtable<string, StyleInfo>( this.styleTable );
			StyleUtilities.DisposeHashtable<string, SharedObjectStyleInfo>(this.sharedObjectTable);
		}
		#endregion DisposeContents

		#region OnDispose
		/// <summary>
		/// Disposing the set disposes its parsed tables. The target registrations in the owner are
		/// not touched here.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeContents();
		}
		#endregion OnDispose
		#endregion Private Methods
		#endregion Methods
	}
}
