/*
 * Represents one role's style within a style set. Its properties and states are stored sparsely: a
 * flags value has one bit for each member present, and a compact array holds the values in the
 * same order as those bits. IndexOf turns a bit into its array slot, and Add and Remove keep the
 * flags and the array in step. Create reads the role and attribute properties, then either parses
 * the state elements at once or keeps the inner XML as text. That text is parsed on first access
 * by any getter that calls EnsureParsed, while the NoVerify getters return the raw fields without
 * parsing. Save writes the properties as attributes and the states inside a states element.
 */
namespace Infragistics.Win.AppStyling
{
    using System;
    using System.Text;
    using System.Xml;

    using Infragistics.Win.AppStyling.Runtime;

    internal class StyleInfo : StyleInfoBase
    {
        #region Member Variables
        /// <summary>
        /// A shared instance with no owner; IsEmpty compares by reference against it.
        /// </summary>
        static internal readonly StyleInfo Empty;

        /// <summary>
        /// states holds one StateInfo for each bit set in stateFlags, in bit order.
        /// </summary>
        private StateInfo[]         states;
        private RoleState           stateFlags;

        /// <summary>
        /// propertyValues holds one value for each bit set in propertyFlags, in bit order.
        /// </summary>
        private object[]            propertyValues;
        private StyleProperty       propertyFlags;

        /// <summary>
        /// The inner XML of the style element, kept unparsed until EnsureParsed needs it. Null
        /// means there is nothing left to parse.
        /// </summary>
        private string              unparsedValue;
        private StyleSetInfo        owner;
        #endregion //Member Variables

        #region Constructor
        static StyleInfo()
        {
            Empty = new StyleInfo(null);
        }

        internal StyleInfo(StyleSetInfo owningStyleSet)
        {
            this.owner = owningStyleSet;
        }

        /// <summary>
        /// The arrays are taken as given, so they must already hold one entry per set flag bit, in
        /// bit order.
        /// </summary>
        internal StyleInfo( RoleState stateFlags, StateInfo[] stateInfos,
                            StyleProperty properties, object[] propertyValues)
            : this(null)
        {
            this.stateFlags = stateFlags;
            this.propertyFlags = properties;

            this.states = stateInfos;
            this.propertyValues = propertyValues;
        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region IsEmpty

        public bool IsEmpty
        {
            get { return this == StyleInfo.Empty; }
        }

        #endregion //IsEmpty
              
        #endregion //Public Properties

        #region Internal Properties

        #region StateFlags

        internal RoleState StateFlags
        {
            get
            {
                this.EnsureParsed();
                return this.stateFlags;
            }
        }

        #endregion //StateFlags

        #region StateFlagsNoVerify

        /// <summary>
        /// Returns the field without triggering a parse, so it can be read while unparsedValue is
        /// still pending.
        /// </summary>
        internal RoleState StateFlagsNoVerify
        {
            get { return this.stateFlags; }
        }

        #endregion //StateFlagsNoVerify

        #region States

        internal StateInfo[] States
        {
            get 
            {
                this.EnsureParsed();
                return this.states;
            }
        }

        #endregion //States

        #region PropertyFlags

        internal StyleProperty PropertyFlags
        {
            get
            {
                this.EnsureParsed();
                return this.propertyFlags;
            }
        }

        #endregion //PropertyFlags

        #region PropertyFlagsNoVerify

        internal StyleProperty PropertyFlagsNoVerify
        {
            get { return this.propertyFlags; }
        }

        #endregion //PropertyFlagsNoVerify

        #region PropertyValues

        internal object[] PropertyValues
        {
            get 
            {
                this.EnsureParsed();
                return this.propertyValues;
            }
        }

        #endregion //PropertyValues

        #region PropertyValuesNoVerify

        internal object[] PropertyValuesNoVerify
        {
            get { return this.propertyValues; }
        }

        #endregion PropertyValuesNoVerify

        #region Owner

        internal StyleSetInfo Owner
        {
            get { return this.owner; }
        }

        #endregion //Owner

        #endregion //Internal Properties

        #endregion //Properties

        #region Methods
        #region Internal Methods

        #region Add Property

        internal void Add(StyleProperty property, object propertyValue)
        {
            // If the bit is already set, the value in its slot is replaced and the array stays the
            // same size.
            if (0 != (this.propertyFlags & property))
            {
                // just update
                int index = this.IndexOf(property);
                this.propertyValues[index] = propertyValue;
                return;
            }

            // we need to add a new value
            if (null == this.propertyValues ||
                0 == this.propertyValues.Length)
            {
                // The first value also resets the flags to this property alone.
                this.propertyValues = new object[] { propertyValue };
                this.propertyFlags = property;
                return;
            }

            // The array grows by one, and the slot IndexOf returns for the not-yet-set bit becomes
            // the insertion point. For example, with two values and an insertion point of 1, item
            // 0 is copied, the new value goes in slot 1, and the old item 1 moves to slot 2.
            object[] oa = new object[this.propertyValues.Length + 1];

            int insertionPoint = this.IndexOf(property);

            if (insertionPoint > 0)
                Array.Copy(this.propertyValues, 0, oa, 0, insertionPoint);

            oa[insertionPoint] = propertyValue;

            if (insertionPoint < this.propertyValues.Length)
                Array.Copy(this.propertyValues, insertionPoint, oa, insertionPoint + 1, this.propertyValues.Length - insertionPoint);

            // The flag is set only after the insertion point is worked out, because IndexOf reads
            // the current flags.
            this.propertyFlags |= property;
            this.propertyValues = oa;
        }

        #endregion //Add Property

        #region Add State

        /// <summary>
        /// Adds an empty state with the specified stateRole into the collection
        /// </summary>
        /// <param name="state"></param>
        /// <returns>Index of the stateInfo.</returns>
        internal int Add(RoleState state)
        {
            // If the state already exists, its StateInfo is replaced with a new empty one rather
            // than kept.
            this.Add(state, new StateInfo());
            return this.IndexOf(state);
        }

        /// <summary>
        /// Works the same way as the property Add: it updates in place, starts a one-item array, or
        /// inserts at the bit's slot before setting the bit.
        /// </summary>
        private void Add(RoleState state, StateInfo stateInfo)
        {
            if (0 != (this.stateFlags & state))
            {
                // just update
                int index = this.IndexOf(state);
                this.states[index] = stateInfo;
                return;
            }

            // we need to add a new value
            if (null == this.states || 0 == this.states.Length)
            {
                this.states = new StateInfo[] { stateInfo };
                this.stateFlags = state;
                return;
            }

            StateInfo[] sa = new StateInfo[this.states.Length + 1];

            int insertionPoint = this.IndexOf(state);

            if (insertionPoint > 0)
                Array.Copy(this.states, 0, sa, 0, insertionPoint);

            sa[insertionPoint] = stateInfo;

            if (insertionPoint < this.states.Length)
                Array.Copy(this.states, insertionPoint, sa, insertionPoint + 1, this.states.Length - insertionPoint);

            this.stateFlags |= state;
            this.states = sa;
        }
        #endregion //Add State

        #region Create

        internal static StyleInfo Create(XmlReader reader, StyleParseInfo parseInfo)
        {
            // The role name is cleared so that a style element without a role attribute does not
            // keep the previous style's role name.
            parseInfo.StyleRoleName = null;

            StyleInfo style = new StyleInfo(parseInfo.StyleSet);

            #region Check Attributes

            // On an element node, MoveToNextAttribute moves to the first attribute. Attributes
            // other than role, borderStyle and buttonStyle are ignored, and values that cannot be
            // parsed are dropped.
            while (reader.MoveToNextAttribute())
            {
                if ("role" == reader.LocalName)
                {
                    parseInfo.StyleRoleName = reader.Value;
                    continue;
                }

                if ("borderStyle" == reader.LocalName)
                {
                    object o = parseInfo.ParseStyleProperty(StyleProperty.BorderStyle, reader.Value);
                    if (o != null)
                        style.Add(StyleProperty.BorderStyle, o);
                    continue;
                }

                if ("buttonStyle" == reader.LocalName)
                {
                    object o = parseInfo.ParseStyleProperty(StyleProperty.ButtonStyle, reader.Value);
                    if (o != null)
                        style.Add(StyleProperty.ButtonStyle, o);
                    continue;
                }
            }

            // restore to the element from the attribute
            reader.MoveToElement();

            #endregion //Check Attributes

            // A self-closing style has no states; Read moves past it so the caller continues at
            // the next node.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return style;
            }

            // We want to share the same StyleInfo instances amongst all readers 
            // from the library since they are shareable across multiple GetReaders 
            switch ( parseInfo.LoadOption )
            {
                // Here the states are parsed straight from the live reader and no text is kept.
                case StyleLoadOption.ValidateAndStore:

                    StyleInfo.LoadContents( style, reader, parseInfo );

                    // This consumes the closing style tag that LoadContents stopped on, so the
                    // reader ends up after the element.
                    if ( reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "style" )
                        reader.Read();

                    break;

                default:

                    // ReadInnerXml captures the content as text and moves the reader past the end
                    // tag.
                    style.unparsedValue = reader.ReadInnerXml();

                    // Content that is only an empty string is stored as null, meaning nothing to
                    // parse. ValidateAndDiscard parses the text once to check it, then keeps the
                    // text for lazy parsing later.
                    if ( null != style.unparsedValue && 0 == style.unparsedValue.Length )
                        style.unparsedValue = null;
                    else if ( parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard )
                        StyleInfo.LoadContents( style, parseInfo );

                    break;
            }

            return style;
        }
        #endregion // Create

        #region DisposeContents

        /// <summary>
        /// Disposes of anything contained by this style.
        /// </summary>
        private void DisposeContents()
        {
            // The fields are cleared before each state is disposed, so the style stops referring
            // to the old states before they are disposed.
            StateInfo[] array = this.states;

            if (array != null)
            {
                this.states = null;
                this.stateFlags = 0;

                foreach (StateInfo state in array)
                    state.Dispose();
            }
        }
        #endregion //DisposeContents

        #region EnsureParsed

        /// <summary>
        /// Invoked from property getters to lazy load the contents if necessary
        /// </summary>
        private void EnsureParsed()
        {
            // The check is against the field, so once the text has been parsed and cleared, later
            // calls do nothing.
            if (null != this.unparsedValue)
                this.Parse();
        }
        #endregion EnsureParsed	

        #region GetPropertyValue

        internal object GetPropertyValue(StyleProperty property, bool returnDefaultIfNull)
        {
            this.EnsureParsed();

            if (0 != (this.propertyFlags & property))
                return this.propertyValues[this.IndexOf(property)];

            // The default is used only when the property's bit is not set; a stored null value is
            // returned as null.
            if (returnDefaultIfNull)
                return StyleUtilities.GetDefaultValue(property);

            return null;
        }

        #endregion //GetPropertyValue

        #region GetState

        internal StateInfo GetState(RoleState state)
        {
            this.EnsureParsed();
            return this.GetStateNoVerify(state);
        }
        #endregion // GetState	

        #region GetStateNoVerify

        /// <summary>
        /// This reads the state without parsing, so a style whose text is still pending appears to
        /// have no states.
        /// </summary>
        internal StateInfo GetStateNoVerify(RoleState state)
        {
            if (0 != (state & this.stateFlags))
            {
                int index = this.IndexOf(state);
                return this.states[index];
            }

            return null;
        }
        #endregion //GetStateNoVerify

        #region IndexOf Property

        private int IndexOf(StyleProperty property)
        {
            return StyleUtilities.IndexOfBit((int)property, (int)this.propertyFlags);
        }

        #endregion //IndexOf Property

        #region IndexOf(RoleState RoleState)

        private int IndexOf(RoleState roleState)
        {
            return StyleUtilities.IndexOfBit((long)roleState, (long)this.stateFlags);
        }
		#endregion //IndexOf(RoleState RoleState)

		#region LoadContents
		
		private static void LoadContents( StyleInfo style, StyleParseInfo parseInfo )
		{   
			// The context supplies an empty fragment environment so the inner XML, which has no
			// enclosing style element, can be read on its own.
			XmlParserContext context = new XmlParserContext(
				null, null,                 // nameTable, namespaceManager
                "style",                    // docTypeName
				null, null, null, null,     // pubId, sysId, internalSubset
				null,                       // xml:lang for this fragment
				System.Xml.XmlSpace.None    // xml:space for this fragment
			);
			
			// Reading as XmlNodeType.Element allows a fragment with several top-level state
			// elements. There is no closing style tag, so LoadContents reads until the input ends.
			XmlTextReader reader = new XmlTextReader( style.unparsedValue, XmlNodeType.Element, context );
			// With no resolver, external references in the stored text are not resolved.
			reader.XmlResolver = null;

			StyleInfo.LoadContents( style, reader, parseInfo );

            // When only validating, the parsed states are thrown away but unparsedValue is kept,
            // so a later access parses again. Otherwise clearing the text makes this the only
            // parse.
            if (parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard)
			{
				style.DisposeContents();
			}
			else
				style.unparsedValue = null;
		}

        private static void LoadContents( StyleInfo style, XmlReader reader, StyleParseInfo parseInfo )
        {
            // A fresh fragment reader is not positioned on an empty element, so this test only
            // affects a live reader sitting on a self-closing style.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            #region States

                            if ("state" == reader.LocalName)
                            {
                                // RoleState is reset so that a state whose role StateInfo.Create
                                // could not set stays 0 and is dropped.
                                parseInfo.RoleState = 0;

                                StateInfo stateInfo = StateInfo.Create(reader, parseInfo);

                                if (stateInfo != null && parseInfo.RoleState != 0)
                                {
                                    // For a duplicate role state the first one is kept, and the
                                    // duplicate throws only when the parse info allows exceptions.
                                    if ((style.stateFlags & parseInfo.RoleState) != 0)
                                    {
                                        if (parseInfo.CanThrowExceptions)
                                            throw new InvalidOperationException(Infragistics.Shared.SR.GetString("DuplicateRoleState", new object[] { parseInfo.StyleRoleName, parseInfo.RoleState }));
                                    }
                                    else
                                        style.Add(parseInfo.RoleState, stateInfo);
                                }
                            }

                            #endregion //States

                            break;

                        case XmlNodeType.EndElement:

                            // State elements are matched at any depth until the closing style tag,
                            // so a states wrapper element is not required.
                            if ( reader.LocalName == "style" )
                                goto _exitLoop;

                            break;
                    }
                }
            _exitLoop:
                ;
            }
        }
        #endregion //LoadContents

        #region OnColorCategoryRenamed

        internal void OnColorCategoryRenamed(String oldName, String newName)
        {
            // Parsing first makes the rename apply to states held only as text. A lazy parse
            // clears that text, so the change is what Save later writes.
            this.EnsureParsed();

            if (this.states != null)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo si = this.states[i];

                    if (si != null && si.ColorCategory == oldName)
                        si.ColorCategory = newName;
                }
            }
        }
        #endregion //OnColorCategoryRenamed

        #region OnColorCategoryRemoved

        internal void OnColorCategoryRemoved(String name)
        {
            this.EnsureParsed();

            if (this.states != null)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo si = this.states[i];

                // States whose category was removed fall back to having no category.
                if (si != null && si.ColorCategory == name)
                    si.ColorCategory = null;
                }
            }
        }
        #endregion //OnColorCategoryRemoved

        #region OnResourceRemoved

        internal void OnResourceRemoved(String resourceName)
        {
            this.EnsureParsed();

            if (this.states != null)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo si = this.states[i];

                    if (si != null && si.HasResources)
                    {
                        // A null resource name clears every resource from every state.
                        if (resourceName == null)
                        {
                            si.Resources.Clear();
                            continue;
                        }

                        si.Resources.Remove(resourceName);
                    }
                }
            }
        }
        #endregion //OnResourceRemoved

        #region OnResourceRenamed

        internal void OnResourceRenamed(String oldName, String newName)
        {
            this.EnsureParsed();

            if (this.states != null)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo si = this.states[i];

                    if (si != null && si.HasResources)
                    {
                        // Only states that already have resources are touched, so states without
                        // resources are left as they are.
                        si.Resources.Replace(oldName, newName);
                    }
                }
            }
        }
        #endregion //OnResourceRenamed

        #region Parse

        private void Parse()
        {
            // LoadOption None makes LoadContents clear unparsedValue afterwards, so a style's text
            // is parsed only once.
            StyleParseInfo parseInfo = new StyleParseInfo(StyleLoadOption.None, owner != null ? owner.Owner : null);
            parseInfo.StyleSet = this.owner;

            StyleInfo.LoadContents(this, parseInfo);
        }
        #endregion //Parse

        #region Remove Property

        internal void Remove(StyleProperty property)
        {
            // The verifying getter parses first, so removing a property that exists only in stored
            // text still finds its bit.
            if (0 != (this.PropertyFlags & property))
            {
				StyleUtilities.RemoveItemHelper(this.propertyValues, (int)property, (int)this.propertyFlags);
                // XOR clears the bit, which the check above has shown to be set.
                this.propertyFlags ^= property;
            }
        }

        #endregion //Remove Property

        #region Remove State

        internal void Remove(RoleState state)
        {
            if (0 != (this.StateFlags & state))
            {
                StyleUtilities.RemoveItemHelper(this.states, (long)state, (long)this.stateFlags);
                this.stateFlags ^= state;
            }
        }
        #endregion // Remove State

        #region Save

        protected internal override void Save(StyleSaveInfo saveInfo, String name)
        {
            // ensure we parsed the values
            this.EnsureParsed();

            // EnsureParsed has run, so the fields reflect the stored text and unparsedValue no
            // longer needs to be written.
            XmlWriter writer = saveInfo.Writer;

            writer.WriteStartElement("style");

            // An empty role name is left out, just like a null one.
            if (name != null && name.Length > 0)
                writer.WriteAttributeString("role", name);

            // Properties become attributes and so must be written before the states child element.
            if (0 != (this.propertyFlags))
                StyleUtilities.IterateBitArrayHelper((int)this.propertyFlags, saveInfo,
                    new BitArrayIteratorCallback(this.SaveProperty));

            // States are written only when the options include StyleSets and at least one state
            // has something to save.
            if (true == this.ShouldSerializeStates(saveInfo.Options))
            {
                writer.WriteStartElement("states");

                StyleUtilities.IterateBitArrayHelper((long)this.stateFlags, saveInfo,
                    new BitArrayIteratorCallback(this.SaveState));

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private void SaveProperty(long propertyBit, object context)
        {
            StyleSaveInfo saveInfo = context as StyleSaveInfo;
            XmlWriter     writer   = saveInfo.Writer;

			// The callback receives the bit as a long; it is narrowed to int because StyleProperty
			// values are ints.
			StyleProperty property = (StyleProperty)(int)propertyBit;
            object value = this.GetPropertyValue(property, false);

            if (value != null)
            {
                String name = null;

                switch (property)
                {
                    case StyleProperty.BorderStyle:
                        name = "borderStyle";
                        break;
                    case StyleProperty.ButtonStyle:
                        name = "buttonStyle";
                        break;

                    // Only borderStyle and buttonStyle have attribute names, matching the two
                    // attributes Create reads; any other property bit is skipped.
                    default:
                        return; // sanity check
                }

                writer.WriteAttributeString(name, value.ToString());
            }
        }

        private void SaveState(long propertyBit, object context)
        {
            StyleSaveInfo saveInfo = context as StyleSaveInfo;
            RoleState     roleState  = (RoleState)propertyBit;
            
            // The state's own ShouldSerialize decides whether it is written, so states with
            // nothing to save are left out even inside the states element.
            StateInfo state = this.GetState(roleState);

            if (state.ShouldSerialize(saveInfo.Options))
                state.Save(saveInfo, roleState.ToString());
        }
        #endregion //Save

        #region ShouldSerialize

        protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
        {
            // Any stored property makes the style worth saving, whatever categories were asked
            // for; states count only under StyleSets.
            if (this.propertyFlags != StyleProperty.Default)
                return true;

            if (this.ShouldSerializeStates(categories))
                return true;

            return false;
        }

        private bool ShouldSerializeStates(StyleLibraryCategories options)
        {
            // don't do anything if StyleSets isn't specified
            if ((options & StyleLibraryCategories.StyleSets) == 0)
                return false;

            // The count comes from StateFlags, which parses first, so the states array covers
            // exactly these slots.
            for (int i = 0, count = StyleUtilities.GetBitCount(this.StateFlags); i < count; ++i)
            {
                StateInfo state = this.states[i];

                if (state.ShouldSerialize(options))
                    return true;
            }

            return false;
        }
        #endregion //ShouldSerialize

        #region OnDispose
        /// <summary>
        /// Called when the instance is moved to a disposed state.
        /// </summary>
        protected override void OnDispose()
        {
            // Property values are cleared here; DisposeContents then clears and disposes the
            // states.
            this.propertyValues = null;
            this.propertyFlags = StyleProperty.Default;

            this.DisposeContents();
        }
        #endregion // OnDispose
        #endregion //Internal Methods

        #endregion //Methods
    }
}
