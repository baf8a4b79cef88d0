/*
 * Finds the schema declaration of one named value inside a value set and fills a ValueConstraint
 * from it: default and fixed values, nullability, restriction facets and the XSD type.
 * ExtractConstraints starts from the navigator held by the base, and DoExtraction runs four
 * filters in a fixed order. Each filter may move that navigator by ref onto a referenced
 * declaration, a global type, an inline type or a restriction child. A filter that returns true
 * restarts the chain on the moved node, and setting foundValue ends the walk. Once the value is
 * found, the gathered strings are converted to the CLR type mapped from the XSD type name.
 */
namespace Infragistics.Win.Xml.Schema
{
    using Infragistics.Win.Xml;
    using Infragistics.Win.Xml.Schema;
    using System;
    using System.Collections;
    using System.Xml.XPath;

    public class XsdValueConstraint : XsdConstraintBase
    {
        #region Member Variables

        /// <summary>
        /// Holds the raw default string from the schema until ApplyTypeMappings replaces it with
        /// the converted value; null means there is no default.
        /// </summary>
        private object defaultValue;
        /// <summary>
        /// Built on the first DoExtraction call and reused by every recursive call; the order of
        /// the array is the order in which the filters run.
        /// </summary>
        private ExtractionFilter[] extractionFilters;
        /// <summary>
        /// Set by a filter once the walk reaches a primitive XSD type, or a declaration with the
        /// target name and no type. It stops DoExtraction and gates ApplyTypeMappings.
        /// </summary>
        private bool foundValue;
        /// <summary>
        /// Maps XSD built-in type names, without prefix, to CLR types. Hashtable keys here are
        /// case-sensitive, and a name that is not present yields null.
        /// </summary>
        private static readonly Hashtable typeMap;
        /// <summary>
        /// Raw value of the type or base attribute, possibly with a namespace prefix; it is read
        /// through XsdTypeName, which substitutes string when it is empty.
        /// </summary>
        private string xsdTypeName;

        #endregion // Member Variables

        #region Initialization

        internal XsdValueConstraint(string valueName, XsdValueSetConstraint valueSetConstraint) : base(valueName, valueSetConstraint)
        {
        }

        /// <summary>
        /// Runs once before first use. Several XSD kinds share one CLR type: the unbounded integer
        /// kinds such as positiveInteger all map to long, and date, time and the g* calendar kinds
        /// all map to DateTime.
        /// </summary>
        static XsdValueConstraint()
        {
            // Mappings pulled directly off of http://msdn.microsoft.com/en-us/library/ha5xt0d9(VS.80).aspx
            XsdValueConstraint.typeMap = new Hashtable(43);
            XsdValueConstraint.typeMap.Add("anyURI", typeof(Uri));
            XsdValueConstraint.typeMap.Add("base64Binary", typeof(byte[]));
            XsdValueConstraint.typeMap.Add("boolean", typeof(bool));
            XsdValueConstraint.typeMap.Add("byte", typeof(sbyte));
            XsdValueConstraint.typeMap.Add("date", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("dateTime", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("decimal", typeof(decimal));
            XsdValueConstraint.typeMap.Add("double", typeof(double));
            XsdValueConstraint.typeMap.Add("duration", typeof(TimeSpan));
            XsdValueConstraint.typeMap.Add("ENTITIES", typeof(string));
            XsdValueConstraint.typeMap.Add("ENTITY", typeof(string));
            XsdValueConstraint.typeMap.Add("float", typeof(float));
            XsdValueConstraint.typeMap.Add("ID", typeof(string));
            XsdValueConstraint.typeMap.Add("IDREF", typeof(string));
            XsdValueConstraint.typeMap.Add("IDREFS", typeof(string));
            XsdValueConstraint.typeMap.Add("gDay", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("gMonth", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("gMonthDay", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("gYear", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("gYearMonth", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("hexBinary", typeof(byte[]));
            XsdValueConstraint.typeMap.Add("int", typeof(int));
            XsdValueConstraint.typeMap.Add("integer", typeof(long));
            XsdValueConstraint.typeMap.Add("language", typeof(string));
            XsdValueConstraint.typeMap.Add("long", typeof(long));
            XsdValueConstraint.typeMap.Add("Name", typeof(string));
            XsdValueConstraint.typeMap.Add("NCName", typeof(string));
            XsdValueConstraint.typeMap.Add("negativeInteger", typeof(long));
            XsdValueConstraint.typeMap.Add("NMTOKEN", typeof(string));
            XsdValueConstraint.typeMap.Add("NMTOKENS", typeof(string));
            XsdValueConstraint.typeMap.Add("nonNegativeInteger", typeof(long));
            XsdValueConstraint.typeMap.Add("nonPositiveInteger", typeof(long));
            XsdValueConstraint.typeMap.Add("normalizedString", typeof(string));
            XsdValueConstraint.typeMap.Add("NOTATION", typeof(string));
            XsdValueConstraint.typeMap.Add("positiveInteger", typeof(long));
            XsdValueConstraint.typeMap.Add("short", typeof(short));
            XsdValueConstraint.typeMap.Add("string", typeof(string));
            XsdValueConstraint.typeMap.Add("time", typeof(DateTime));
            XsdValueConstraint.typeMap.Add("unsignedByte", typeof(byte));
            XsdValueConstraint.typeMap.Add("unsignedInt", typeof(uint));
            XsdValueConstraint.typeMap.Add("unsignedLong", typeof(ulong));
            XsdValueConstraint.typeMap.Add("unsignedShort", typeof(ushort));
            XsdValueConstraint.typeMap.Add("QName", typeof(string));
        }

        #endregion // Initialization

        #region Public Properties

        public ValueConstraint Constraint
        {
            get
            {
                return this.valueConstraint;
            }
        }

        public object DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }

        /// <summary>
        /// Setting DefaultValue back to null makes this false again.
        /// </summary>
        public bool HasDefaultValue
        {
            get
            {
                return (this.defaultValue != null);
            }
        }


        /// <summary>
        /// Stays false when the precheck fails or the walk ends without reaching a type, and in
        /// that case ApplyTypeMappings is skipped.
        /// </summary>
        public bool FoundValue 
        {
            get
            {
                return this.foundValue;
            }
        }

        public string ValueName
        {
            get
            {
                return this.targetValueName;
            }
        }

        #endregion // Public Properties

        #region Overridden Methods

        /// <summary>
        /// Does nothing without a starting navigator, or when no element or attribute with the
        /// target name exists anywhere. Type conversion runs only after the walk has located the
        /// value's type.
        /// </summary>
        protected override void ExtractConstraints()
        {
            XPathNavigator nav = this.XPathNavigatorToValueSetDefinition;
            if (nav == null)
            {
                return;
            }

            if (this.TargetValueMightExist)
            {
                this.DoExtraction(nav);
                if (this.FoundValue)
                {
                    this.ApplyTypeMappings();
                }
            }
        }

        #endregion // Overridden Methods

        #region Private Methods

        /// <summary>
        /// Walks from nav toward the value's type. Example: an element with ref="Price" has its own
        /// default, fixed and nillable attributes read first, and nav is moved to the global Price
        /// element. The type filter then sees type="PriceType", which is not primitive, and moves
        /// to the global simpleType. The no-type filter moves to its restriction child, and the
        /// last filter reads the facets and finds a primitive base, which sets foundValue.
        /// </summary>
        private void DoExtraction(XPathNavigator nav)
        {
            if (this.extractionFilters == null)
            {
                this.extractionFilters = new ExtractionFilter[] {
					new ExtractionFilter(this.FilterNodeWithRefAttribute),
					new ExtractionFilter(this.FilterNodeWithTypeAttribute),
					new ExtractionFilter(this.FilterNodeWithoutTypeAttribute),
					new ExtractionFilter(this.FilterRestrictionOrExtensionNode)
                };
            }

            foreach (ExtractionFilter filter in extractionFilters)
            {
                // The node type is recomputed before every filter because an earlier filter that
                // returned false may already have moved nav, for example from a ref to the
                // declaration it names.
                XsdNodeType nodeType = GetNodeType(nav);
                // True means the filter moved nav onto a new starting point, so the whole chain
                // restarts there and the rest of this pass is dropped.
                if (filter(ref nav, nodeType))
                {
                    this.DoExtraction(nav);
                    break;
                }
                else if (this.FoundValue)
                {
                    break;
                }
            }
        }

        private string CreateXPathToGloballyDefinedType(string typeName, bool isSimpleType)
        {
            return string.Format("//{0}:schema/{0}:{1}[@name=\"{2}\"]", XsdNamespacePrefix, (isSimpleType) ? "simpleType" : "complexType", typeName);
        }

        /// <summary>
        /// Reads attribute-level settings. XPathNavigator.GetAttribute returns an empty string for
        /// an absent attribute, so HasText skips what the schema omits.
        /// </summary>
        private void ExtractAttributeConstraintAttributes(XPathNavigator nav)
        {
            string defaultVal = nav.GetAttribute("default", "");
            string fixedVal = nav.GetAttribute("fixed", "");
            string useVal = nav.GetAttribute("use", "");

            if (HasText(defaultVal))
            {
                this.DefaultValue = defaultVal;
            }

            if (HasText(fixedVal))
            {
                this.Constraint.FixedValue = fixedVal;
            }

            if (HasText(useVal))
            {
                // A use value of prohibited, or any other value, leaves Nullable as it was.
                if (useVal == "optional" || useVal == "default")
                {
                    this.Constraint.Nullable = DefaultableBoolean.True;
                }
                else if (useVal == "required")
                {
                    this.Constraint.Nullable = DefaultableBoolean.False;
                }
            }
        }

        private void ExtractConstraintAttributes(XPathNavigator nav, XsdNodeType nodeType)
        {
            if (nodeType == XsdNodeType.Element)
            {
                this.ExtractElementConstraintAttributes(nav);
            }
            else if (nodeType == XsdNodeType.Attribute)
            {
                this.ExtractAttributeConstraintAttributes(nav);
            }
        }

        /// <summary>
        /// Reads element-level settings. Nullability is written only when nillable or minOccurs is
        /// present.
        /// </summary>
        private void ExtractElementConstraintAttributes(XPathNavigator nav)
        {
            string defaultVal = nav.GetAttribute("default", "");
            string fixedVal = nav.GetAttribute("fixed", "");
            string nillableVal = nav.GetAttribute("nillable", "");
            string minOccursVal = nav.GetAttribute("minOccurs", "");

            if (HasText(defaultVal))
            {
                this.DefaultValue = defaultVal;
            }

            if (HasText(fixedVal))
            {
                this.Constraint.FixedValue = fixedVal;
            }

            if (HasText(nillableVal) || HasText(minOccursVal))
            {
                // Example: nillable absent and minOccurs="0" give True; nillable="false" and
                // minOccurs="1" give False; nillable="TRUE" matches regardless of case.
                bool nillable = String.Equals(nillableVal, "TRUE", StringComparison.InvariantCultureIgnoreCase) || minOccursVal == "0";
                this.Constraint.Nullable = nillable ? DefaultableBoolean.True : DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// The type attribute wins; restriction and extension nodes carry base instead, which is
        /// why base is the fallback.
        /// </summary>
        private void ExtractPrimitiveXsdBaseType(XPathNavigator nav)
        {
            if (HasAttribute("type", nav))
            {
                this.xsdTypeName = nav.GetAttribute("type", "");
            }
            else
            {
                this.xsdTypeName = nav.GetAttribute("base", "");
            }
        }

        /// <summary>
        /// Copies facet values from the children of a restriction node. Bounds stay strings here
        /// and are converted later by ApplyTypeMappings, while the length and digit facets are
        /// parsed to int at once.
        /// </summary>
        private void ExtractFacets(XPathNavigator nav)
        {
            XPathNodeIterator childIterator = nav.SelectChildren(XPathNodeType.Element);
            // Captured before the loop so that several pattern or enumeration children of this one
            // restriction all accumulate, while values present before this call are left
            // untouched.
            bool hasRegexPattern = this.Constraint.HasRegexPattern;
            bool hasEnumeration = this.Constraint.HasEnumeration;

            while (childIterator.MoveNext())
            {
                string localName = childIterator.Current.LocalName;
                string value = childIterator.Current.GetAttribute("value", "");

                switch (localName)
                {
                    case "enumeration":
                        if (hasEnumeration)
                        {
                            // If the restriction inherited enum facets from its base, let's not mess with them.
                            break;
                        }

                        if (!this.Constraint.HasEnumeration)
                        {
                            this.Constraint.Enumeration = new ValueList();
                        }

                        ValueList enumerationValues = this.Constraint.Enumeration as ValueList;
                        if (enumerationValues != null)
                        {
                            // We must assume that the undefined ValueList of IValueListItems contain
                            // actual ValueListItem objects.
                            enumerationValues.ValueListItems.Add(value);
                        }
                        break;
                    case "fractionDigits":
                        if (this.Constraint.HasFractionDigits)
                        {
                            // If the restriction inherited fractionDigits from its base, let's not mess with it.
                            break;
                        }
                        // Convert.ToInt32 throws FormatException on a non-numeric value, and that
                        // exception leaves the whole walk.
                        this.Constraint.FractionDigits = Convert.ToInt32(value);
                        break;
                    case "length":
                        if (this.Constraint.HasMaxLength || this.Constraint.HasMinLength)
                        {
                            // If the restriction inherited maxLength or minLength (or both) from its base, 
                            // let's not mess with them.
                            break;
                        }
                        // A fixed length sets both bounds, so length="5" gives MinLength =
                        // MaxLength = 5.
                        int length = Convert.ToInt32(value);
                        this.Constraint.MaxLength = length;
                        this.Constraint.MinLength = length;
                        break;
                    case "maxExclusive":
                        if (this.Constraint.HasMaxExclusive)
                        {
                            // If the restriction inherited a maxExclusive from its base, let's not mess with it.
                            break;
                        }
                        this.Constraint.MaxExclusive = value;
                        break;
                    case "maxInclusive":
                        if (this.Constraint.HasMaxInclusive)
                        {
                            // If the restriction inherited a maxInclusive from its base, let's not mess with it.
                            break;
                        }
                        this.Constraint.MaxInclusive = value;
                        break;
                    case "maxLength":
                        if (this.Constraint.HasMaxLength)
                        {
                            // If the restriction inherited a maxLength from its base, let's not mess with it.
                            break;
                        }
                        this.Constraint.MaxLength = Convert.ToInt32(value);
                        break;
                    case "minExclusive":
                        if (this.Constraint.HasMinExclusive)
                        {
                            // If the restriction inherited a minExclusive from its base, let's not mess with it.
                            break;
                        }
                        this.Constraint.MinExclusive = value;
                        break;
                    case "minInclusive":
                        if (this.Constraint.HasMinInclusive)
                        {
                            // If the restriction inherited a minInclusive from its base, let's not mess with it.
                            break;
                        }
                        this.Constraint.MinInclusive = value;
                        break;
                    case "minLength":
                        if (this.Constraint.HasMinLength)
                        {
                            // If the restriction inherited a minLength from its base, let's not mess with it.
                            break;
                        }
                        this.Constraint.MinLength = Convert.ToInt32(value);
                        break;
                    case "pattern":
                        if (hasRegexPattern)
                        {
                            // If the restriction inherited a patterns from its base, let's not mess with it.
                            break;
                        }
                        string alternator = string.Empty;
                        if (HasText(this.Constraint.RegexPattern))
                        {
                            alternator = "|";
                        }
                        // Each pattern is wrapped and joined by alternation, so patterns "a+" then
                        // "b" give "(a+)|(b)", and a value matching either pattern passes.
                        this.Constraint.RegexPattern += string.Format("{0}({1})", alternator, value);
                        break;
                    case "totalDigits":
                        if (!this.Constraint.HasTotalDigits)
                        {
                            this.Constraint.TotalDigits = Convert.ToInt32(value);
                        }
                        break;
                    case "annotation":
                        break;
                    case "simpleType":
                        break;
                    case "whitespace":
                        break;
                }
            }
        }

        /// <summary>
        /// Raw facet, default and fixed strings are converted to the managed type mapped from the
        /// XSD type. This runs only after the search has set FoundValue. A value that does not
        /// convert throws from the conversion used for its type.
        /// </summary>
        private void ApplyTypeMappings()
        {
            // A type name missing from typeMap, such as a user type name that is not an XSD
            // built-in, leaves every value as the raw string and leaves ValidateAsType unchanged.
            Type managedType = this.ManagedType;
            if (managedType == null)
            {
                return;
            }

            // Converting a string to a string would be silly...only try type mappings for
            // xsd types that actually require it.
            if (managedType != typeof(string))
            {
                if (this.HasDefaultValue)
                {
                    this.DefaultValue = ChangeType(this.DefaultValue, managedType);
                }

                if (this.Constraint.HasEnumeration)
                {
                    this.ConvertEnumerationValuesToMappedType(managedType);
                }

                if (this.Constraint.HasFixedValue)
                {
                    this.Constraint.FixedValue = ChangeType(this.Constraint.FixedValue, managedType);
                }

                if (this.Constraint.HasMaxExclusive)
                {
                    this.Constraint.MaxExclusive = ChangeType(this.Constraint.MaxExclusive, managedType);
                }

                if (this.Constraint.HasMaxInclusive)
                {
                    this.Constraint.MaxInclusive = ChangeType(this.Constraint.MaxInclusive, managedType);
                }

                if (this.Constraint.HasMinExclusive)
                {
                    this.Constraint.MinExclusive = ChangeType(this.Constraint.MinExclusive, managedType);
                }

                if (this.Constraint.HasMinInclusive)
                {
                    this.Constraint.MinInclusive = ChangeType(this.Constraint.MinInclusive, managedType);
                }
            }

            // Also runs for string, so a string-typed value still receives its ValidateAsType.
            ValidateAsType validateType = ValueConstraint.GetValidateAsTypeFromType(managedType);

            this.Constraint.ValidateAsType = validateType;
        }

        /// <summary>
        /// Converts one raw schema string to targetType, with special cases for the types that
        /// Convert.ChangeType cannot parse from XSD lexical forms.
        /// </summary>
        private object ChangeType(object objectToCast, Type targetType)
        {
            object returnValue = null;

            if (targetType == typeof(Uri))
            {
                string uriString = objectToCast == null ? "" : objectToCast.ToString();
                returnValue = new Uri(uriString);
            }
            else if (targetType == typeof(TimeSpan))
            {
                // XmlConvert reads XSD duration syntax, so "P1DT2H" becomes one day and two hours.
                returnValue = System.Xml.XmlConvert.ToTimeSpan(objectToCast.ToString());
            }
            else if (targetType == typeof(byte[]))
            {
                // SoapHexBinary decodes hex pairs for hexBinary; every other type mapped to byte[]
                // is read as base64.
                returnValue = this.XsdTypeName == "hexBinary"
                    ? System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary.Parse(objectToCast.ToString()).Value
                    : Convert.FromBase64String(objectToCast.ToString());
            }
            else if (targetType == typeof(bool))
            {
                string boolString = objectToCast.ToString().Trim();
                // XSD allows 1 and 0, which Convert.ToBoolean rejects. So " 1 " trims to "1" and
                // gives true, while "false" goes through Convert.ToBoolean and gives false.
                returnValue = (boolString == "1" || boolString == "0") ? (object)(boolString == "1") : Convert.ToBoolean(boolString);
            }
            else
            {
                // Convert.ChangeType parses strings with the current thread culture and throws
                // when the text does not fit the type.
                returnValue = Convert.ChangeType(objectToCast, targetType);
            }

            return returnValue;
        }

        /// <summary>
        /// Replaces each enumeration item's DataValue in place with the converted value; an item
        /// whose DataValue is not a string is passed on as null.
        /// </summary>
        private void ConvertEnumerationValuesToMappedType(Type targetType)
        {
            ValueList enumerationValues = this.Constraint.Enumeration as ValueList;
            if (enumerationValues != null)
            {
                for (int i = 0, count = enumerationValues.ValueListItems.Count; i < count; i++)
                {
                    string dataValueAsString = enumerationValues.ValueListItems[i].DataValue as string;
                    object converted = ChangeType(dataValueAsString, targetType);
                    enumerationValues.ValueListItems[i].DataValue = converted;
                }
            }
        }

        #endregion // Private Methods

        #region Private Properties

        /// <summary>
        /// Example: a type name of "xs:int" is looked up through XsdTypeName after
        /// RemoveNamespacePrefix, and the lookup yields null when the resulting name is not a key.
        /// </summary>
        private Type ManagedType
        {
            get
            {
                Type returnValue = XsdValueConstraint.typeMap[this.XsdTypeName] as Type;
                return returnValue;
            }
        }

        #endregion // Private Properties
        
        #region Filtering Methods

        /// <summary>
        /// Handles a node whose ref equals the value name. Attribute and element references have
        /// their local default, fixed and nullability settings read before nav moves to the
        /// declaration they name, and group references are only followed.
        /// </summary>
        private bool FilterNodeWithRefAttribute(ref XPathNavigator nav, XsdNodeType nodeType)
        {
            if (this.HasReferenceToTargetValue(nav))
            {
                switch (nodeType)
                {
                    case XsdNodeType.Attribute:
                        this.ExtractAttributeConstraintAttributes(nav);
                        MoveToReferencedObject(ref nav, XsdNodeType.Attribute);
                        break;
                    case XsdNodeType.AttributeGroup:
                        MoveToReferencedObject(ref nav, XsdNodeType.AttributeGroup);
                        break;
                    case XsdNodeType.Element:
                        this.ExtractElementConstraintAttributes(nav);
                        MoveToReferencedObject(ref nav, XsdNodeType.Element);
                        break;
                    case XsdNodeType.Group:
                        MoveToReferencedObject(ref nav, XsdNodeType.Group);
                        break;
                }

                // Do not return true since we are getting the element or attribute that it refers to.  The
                // referred to element or attribute will be filtered on its own since we wouldn't have gotten this
                // far had it actually turned out to be a ref attribute.
            }

            return false;
        }

        /// <summary>
        /// Handles a node without a type attribute: a named declaration with an inline type, an
        /// inline or global simpleType, or a complexType that contains the value's declaration.
        /// </summary>
        private bool FilterNodeWithoutTypeAttribute(ref XPathNavigator nav, XsdNodeType nodeType)
        {
            if (!HasAttribute("type", nav))
            {
                bool foundANameAttribute = false;
                if (this.HasSameNameAsTargetValue(nav))
                {
                    // Only the declaration carrying the target name contributes default, fixed and
                    // nullability settings; type definitions passed on the way do not.
                    this.ExtractConstraintAttributes(nav, nodeType);
                    foundANameAttribute = true;
                }

                if (nodeType != XsdNodeType.SimpleType)
                {
                    // Retagging as SimpleType lets the restriction step at the end of this method
                    // run on the inline type.
                    if (HasInlineSimpleTypeDefinition(nav))
                    {
                        MoveToInlineSimpleType(ref nav);
                        nodeType = XsdNodeType.SimpleType;
                    }
                    else if (nodeType == XsdNodeType.ComplexType || HasInlineComplexTypeDefinition(nav))
                    {
                        // Only a single extension descendant is followed; with none or several,
                        // the search starts from the complex node itself.
                        if (HasExtensionDescendant(nav))
                        {
                            MoveToExtensionDescendant(ref nav);
                            nodeType = XsdNodeType.Extension;
                        }

                        // True restarts the chain on the matching inline element or attribute.
                        // When the group search also fails, nav may still sit on the extension, so
                        // the last filter follows its base type in this same pass.
                        if (this.MoveToInlineValueDeclaration(ref nav))
                        {
                            return true;
                        }
                        return this.MoveToValueDeclarationInGroupOrAttributeGroup(ref nav);
                    }
                    else if (foundANameAttribute)
                    {
                        // A declaration with the target name and neither a type attribute nor an
                        // inline type keeps the default string type.
                        this.foundValue = true;
                    }
                }

                // Moving to the single restriction child lets FilterRestrictionOrExtensionNode,
                // which runs next in the same pass, read its facets and base.
                if (nodeType == XsdNodeType.SimpleType && HasRestrictionChild(nav))
                {
                    MoveToRestrictionChild(ref nav);
                }
            }

            return false;
        }

        /// <summary>
        /// Handles a node with a type attribute. It always returns false, so a moved nav flows
        /// straight into the later filters of the same pass, and a failed move leaves nav where it
        /// was.
        /// </summary>
        private bool FilterNodeWithTypeAttribute(ref XPathNavigator nav, XsdNodeType nodeType)
        {
            if (HasAttribute("type", nav))
            {
                if (this.HasSameNameAsTargetValue(nav))
                {
                    this.ExtractConstraintAttributes(nav, nodeType);
                }

                if (this.IsDataTypePrimitive(nav))
                {
                    this.ExtractPrimitiveXsdBaseType(nav);
                    this.foundValue = true;
                }
                else if (this.IsDataTypeComplex(nav))
                {
                    this.MoveToGloballyDefinedComplexType(ref nav);
                }
                else
                {
                    this.MoveToGloballyDefinedSimpleType(ref nav);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads facets from a restriction, then either ends at a primitive base or moves to the
        /// global type named by base. An extension contributes only its base.
        /// </summary>
        private bool FilterRestrictionOrExtensionNode(ref XPathNavigator nav, XsdNodeType nodeType)
        {
            if (nodeType == XsdNodeType.Restriction || nodeType == XsdNodeType.Extension)
            {
                if (nodeType == XsdNodeType.Restriction)
                {
                    this.ExtractFacets(nav);
                }

                string baseVal = nav.GetAttribute("base", "");
                if (this.IsDataTypePrimitive(baseVal))
                {
                    this.ExtractPrimitiveXsdBaseType(nav);
                    this.foundValue = true;
                }
                else
                {
                    bool moved;
                    if (this.IsDataTypeComplex(nav))
                    {
                        moved = this.MoveToGloballyDefinedComplexType(ref nav);
                    }
                    else
                    {
                        moved = this.MoveToGloballyDefinedSimpleType(ref nav);
                    }
                    // True makes DoExtraction restart on the base type; false lets the pass end.
                    return moved;
                }
            }
            return false;
        }

        #endregion 	// Filtering Methods

        #region Move Methods

        /// <summary>
        /// Moves to the first extension descendant in document order and leaves navToMove unchanged
        /// when there is none.
        /// </summary>
        private static bool MoveToExtensionDescendant(ref XPathNavigator navToMove)
        {
            XPathNodeIterator iterator = navToMove.SelectDescendants("extension", XsdConstraintBase.XsdUri, false);
            bool moved = iterator.MoveNext();
            if (moved)
            {
                // Cloned so the caller keeps its own navigator, independent of the iterator's
                // Current, which can move as the iterator advances.
                navToMove = iterator.Current.Clone();
            }
            return moved;
        }

        /// <summary>
        /// Resolves the type attribute, or base when type is absent, to a top-level complexType. It
        /// returns false, leaving navToMove unchanged, when neither attribute exists or no
        /// definition matches.
        /// </summary>
        private bool MoveToGloballyDefinedComplexType(ref XPathNavigator navToMove)
        {
            if (HasAttribute("type", navToMove) || HasAttribute("base", navToMove))
            {
                string typeName = navToMove.GetAttribute("type", "");
                if (typeName.Length == 0)
                {
                    typeName = navToMove.GetAttribute("base", "");
                }

                string xpath = this.CreateXPathToGloballyDefinedType(typeName, false);

                XPathNodeIterator iterator = this.SelectNodeSet(xpath);
                bool moved = iterator.MoveNext();
                if (moved)
                {
                    navToMove = iterator.Current.Clone();
                }
                return moved;
            }
            return false;
        }

        /// <summary>
        /// Same lookup as the complexType version but against top-level simpleType definitions;
        /// when several match, the first in document order is used.
        /// </summary>
        private bool MoveToGloballyDefinedSimpleType(ref XPathNavigator navToMove)
        {
            if (HasAttribute("type", navToMove) || HasAttribute("base", navToMove))
            {
                string typeName = navToMove.GetAttribute("type", "");
                if (typeName.Length == 0)
                {
                    typeName = navToMove.GetAttribute("base", "");
                }

                string xpath = this.CreateXPathToGloballyDefinedType(typeName, true);

                XPathNodeIterator iterator = this.SelectNodeSet(xpath);
                bool moved = iterator.MoveNext();
                if (moved)
                {
                    navToMove = iterator.Current.Clone();
                }
                return moved;
            }
            return false;
        }

        /// <summary>
        /// Moves to the first simpleType child in the XSD namespace.
        /// </summary>
        private static bool MoveToInlineSimpleType(ref XPathNavigator navToMove)
        {
            XPathNodeIterator iterator = navToMove.SelectChildren("simpleType", XsdConstraintBase.XsdUri);
            bool moved = iterator.MoveNext(); // Could be more than one...sigh.

            if (moved)
            {
                navToMove = iterator.Current.Clone();
            }
            return moved;
        }

        // This is messy...it will only look at attributes or elements with a ref attribute of a type that
        // doesn't appear to be a valid Xsd data type...or they may only be immediate children of the
        // node that is being navigated...we're just going to guess in the mean time and hope that the bug
        // doesn't ever show up.
        private bool MoveToInlineValueDeclaration(ref XPathNavigator navToMove)
        {
            // Searches every depth below navToMove, not only direct children. A name or ref equal
            // to ValueName moves navToMove there; otherwise it is left unchanged.
            XPathNodeIterator elementIterator = navToMove.SelectDescendants("element", XsdConstraintBase.XsdUri, false);
            XPathNodeIterator attIterator = navToMove.SelectDescendants("attribute", XsdConstraintBase.XsdUri, false);

            // Element descendants are checked first, and attribute descendants only after all
            // element descendants are used up.
            while (elementIterator.MoveNext())
            {
                if (elementIterator.Current.GetAttribute("name", "") == this.ValueName || elementIterator.Current.GetAttribute("ref", "") == this.ValueName)
                {
                    navToMove = elementIterator.Current.Clone();
                    return true;
                }
            }
            while (attIterator.MoveNext())
            {
                if (attIterator.Current.GetAttribute("name", "") == this.ValueName || attIterator.Current.GetAttribute("ref", "") == this.ValueName)
                {
                    navToMove = attIterator.Current.Clone();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves to the first restriction child and leaves navToMove unchanged when there is none.
        /// </summary>
        private static bool MoveToRestrictionChild(ref XPathNavigator navToMove)
        {
            XPathNodeIterator iterator = navToMove.SelectChildren("restriction", XsdConstraintBase.XsdUri);

            bool moved = iterator.MoveNext();
            if (moved)
            {
                navToMove = iterator.Current.Clone();
            }
            return moved;
        }

        /// <summary>
        /// Searches in a fixed order: direct declarations first, then group descendants, then
        /// attributeGroup descendants. navToMove changes only when one of them succeeds.
        /// </summary>
        private bool MoveToValueDeclarationInGroupOrAttributeGroup(ref XPathNavigator navToMove)
        {
            if (this.MoveToInlineValueDeclaration(ref navToMove))
            {
                return true;
            }
            else if (this.MoveToValueDeclarationInGroupOrAttributeGroupHelper(ref navToMove, "group", XsdNodeType.Group))
            {
                return true;
            }
            else if (this.MoveToValueDeclarationInGroupOrAttributeGroupHelper(ref navToMove, "attributeGroup", XsdNodeType.AttributeGroup))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries each grouping descendant in document order, first looking for the declaration
        /// inline and then following the grouping's ref.
        /// </summary>
        private bool MoveToValueDeclarationInGroupOrAttributeGroupHelper(ref XPathNavigator nav, string groupingLocalName, XsdNodeType groupingNodeType)
        {
            XPathNodeIterator descendants = nav.SelectDescendants(groupingLocalName, XsdConstraintBase.XsdUri, false);
            while (descendants.MoveNext())
            {
                XPathNavigator result = descendants.Current.Clone();
                if (this.MoveToInlineValueDeclaration(ref result))
                {
                    nav = result;
                    return true;
                }
                else
                {
                    // Follows the grouping's ref to its global definition and searches there,
                    // recursing through nested groups. The result counts only when the node
                    // finally reached is named ValueName.
                    MoveToReferencedObject(ref result, groupingNodeType);
                    this.MoveToValueDeclarationInGroupOrAttributeGroup(ref result);
                    if (result.GetAttribute("name", "") == this.ValueName)
                    {
                        nav = result;
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion // Move Methods

        #region Has Methods

        /// <summary>
        /// True only for exactly one extension descendant; zero or several give false.
        /// </summary>
        private static bool HasExtensionDescendant(XPathNavigator nav)
        {
            int extLength = nav.SelectDescendants("extension", XsdConstraintBase.XsdUri, false).Count;
            return extLength == 1;
        }

        /// <summary>
        /// Compares the full ref value with ValueName, so a prefixed ref such as "p:Price" does not
        /// match "Price".
        /// </summary>
        private bool HasReferenceToTargetValue(XPathNavigator nav)
        {
            return HasAttribute("ref", nav) && nav.GetAttribute("ref", "") == this.ValueName;
        }

        private static bool HasRestrictionChild(XPathNavigator nav)
        {
            // Eh, I suppose there could be more than one, but an error would be given at 
            // load time by msxml in such a case.
            int length = nav.SelectChildren("restriction", XsdConstraintBase.XsdUri).Count;
            return length == 1;
        }

        /// <summary>
        /// Compares the full name value with ValueName, case-sensitively.
        /// </summary>
        private bool HasSameNameAsTargetValue(XPathNavigator nav)
        {
            return HasAttribute("name", nav) && nav.GetAttribute("name", "") == this.ValueName;
        }

        #endregion // Has Methods

        #region Is Methods

        /// <summary>
        /// Cheap precheck before the walk: only declarations with a name attribute count, so a
        /// value that is reached only by ref and never declared by name fails here.
        /// </summary>
        private bool TargetValueMightExist
        {
            get
            {
                string xpath = string.Format("//*/{0}:element[@name=\"{1}\"] | //*/{0}:attribute[@name=\"{1}\"]", XsdNamespacePrefix, this.targetValueName);
                XPathNodeIterator matchingTargetNameElements = this.SelectNodeSet(xpath);

                return matchingTargetNameElements.Count > 0;
            }
        }

        #endregion // Is Methods

        #region Private Properties

        private string XsdTypeName
        {
            get
            {
                // Unless someone elected to provide their own datatype for their 
                // key and value values then we can safely assume that the values that 
                // are being extracted are strings.  If someone does provide their own 
                // managed type they should be happy to have to cast the return ToString
                // to the actual data type that they originally provided.
                if (this.xsdTypeName == null || this.xsdTypeName.Length == 0)
                {
                    this.xsdTypeName = "string";
                }

                // The getter writes string into the field when it is empty, so later reads and
                // ManagedType see string. What RemoveNamespacePrefix returns is the key used for
                // typeMap and the name ChangeType compares with hexBinary.
                return XsdConstraintBase.RemoveNamespacePrefix(this.xsdTypeName);
            }
        }

        #endregion	// Private Properties				

        #region ExtractionFilter Delegate

        /// <summary>
        /// nav is passed by ref so that a filter can replace the navigator that later filters and
        /// the recursive DoExtraction call work on.
        /// </summary>
        private delegate bool ExtractionFilter(ref XPathNavigator nav, XsdNodeType nodeType);

        #endregion // ExtractionFilter Delegate
    }
}
