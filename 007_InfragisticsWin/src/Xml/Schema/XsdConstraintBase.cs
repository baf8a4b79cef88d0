namespace Infragistics.Win.Xml.Schema
{
    using System;
    using System.Xml;
    using System.Xml.XPath;

    /// <summary>
    /// Base class of the constraints read from an XML schema (XSD) document. It holds the schema,
    /// finds nodes in it by XPath with the schema namespace bound to <see cref="XsdNamespacePrefix"/>,
    /// follows ref and type references, and has the derived class extract its constraints as soon
    /// as it is created.
    /// </summary>
    public abstract class XsdConstraintBase
    {
        #region Constants

        /// <summary>
        /// The namespace of XML schema documents.
        /// </summary>
        public const string XsdUri = "http://www.w3.org/2001/XMLSchema";

        #endregion // Constants

        #region Member Variables

        private XPathDocument xpathDoc;
        private XPathNavigator docNavigator;
        private XmlNamespaceManager namespaceManager;
        private string valueSetName;
        private XPathNavigator navigatorToValueSetDefinition;

        /// <summary>
        /// The constraints found for the value.
        /// </summary>
        protected ValueConstraint valueConstraint;

        /// <summary>
        /// The name of the value whose constraints are extracted.
        /// </summary>
        protected string targetValueName;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Reads the constraints of the value set (the element that holds the values) with the
        /// name from the schema.
        /// </summary>
        protected XsdConstraintBase(string valueSetName, XPathDocument xpathDoc)
        {
            if (xpathDoc == null)
                throw new ArgumentNullException("xpathDoc");

            this.valueSetName = valueSetName;
            this.Initialize(xpathDoc);
            this.ExtractConstraints();
        }

        /// <summary>
        /// Reads the constraints of the value with the name inside the value set found by
        /// valueSetConstraint.
        /// </summary>
        protected XsdConstraintBase(string valueName, XsdConstraintBase valueSetConstraint)
        {
            if (valueSetConstraint == null)
                throw new ArgumentNullException("valueSetConstraint");

            this.targetValueName = valueName;
            this.valueSetName = valueSetConstraint.valueSetName;
            this.Initialize(valueSetConstraint.xpathDoc);

            XPathNavigator definition = valueSetConstraint.XPathNavigatorToValueSetDefinition;
            this.navigatorToValueSetDefinition = definition != null ? definition.Clone() : null;

            this.ExtractConstraints();
        }

        private void Initialize(XPathDocument xpathDoc)
        {
            this.xpathDoc = xpathDoc;
            this.docNavigator = xpathDoc.CreateNavigator();
            this.namespaceManager = new XmlNamespaceManager(this.docNavigator.NameTable);
            this.namespaceManager.AddNamespace(XsdNamespacePrefix, XsdUri);
            this.valueConstraint = new ValueConstraint();
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// The name of the value set.
        /// </summary>
        public string ValueSetName
        {
            get { return this.valueSetName; }
        }

        /// <summary>
        /// The schema node that defines the value set, once it has been found.
        /// </summary>
        protected XPathNavigator XPathNavigatorToValueSetDefinition
        {
            get { return this.navigatorToValueSetDefinition; }
            set { this.navigatorToValueSetDefinition = value; }
        }

        /// <summary>
        /// The prefix the schema namespace has in the XPath expressions of these classes.
        /// </summary>
        protected static string XsdNamespacePrefix
        {
            get { return "xs"; }
        }

        #endregion // Properties

        #region Abstract Methods

        /// <summary>
        /// Reads the constraints from the schema; called when the object is created.
        /// </summary>
        protected abstract void ExtractConstraints();

        #endregion // Abstract Methods

        #region Protected Methods

        /// <summary>
        /// Selects the nodes of the schema that match the XPath expression.
        /// </summary>
        protected XPathNodeIterator SelectNodeSet(string xpath)
        {
            XPathExpression expression = this.docNavigator.Compile(xpath);
            expression.SetContext(this.namespaceManager);
            return this.docNavigator.Select(expression);
        }

        /// <summary>
        /// Returns the kind of schema node the navigator is on, or a value outside the enumeration
        /// for a node of another kind.
        /// </summary>
        protected static XsdNodeType GetNodeType(XPathNavigator nav)
        {
            switch (nav.LocalName)
            {
                case "element":
                    return XsdNodeType.Element;
                case "attribute":
                    return XsdNodeType.Attribute;
                case "attributeGroup":
                    return XsdNodeType.AttributeGroup;
                case "group":
                    return XsdNodeType.Group;
                case "simpleType":
                    return XsdNodeType.SimpleType;
                case "extension":
                    return XsdNodeType.Extension;
                case "restriction":
                    return XsdNodeType.Restriction;
                case "complexType":
                    return XsdNodeType.ComplexType;
            }

            return (XsdNodeType)(-1);
        }

        protected static bool HasText(string text)
        {
            return text != null && text.Length > 0;
        }

        protected static bool HasAttribute(string localName, XPathNavigator nav)
        {
            XPathNavigator clone = nav.Clone();
            return clone.MoveToAttribute(localName, "");
        }

        /// <summary>
        /// Whether the node allows other than exactly one occurrence.
        /// </summary>
        protected static bool HasNonDefaultMaxOccurs(XPathNavigator nav)
        {
            string maxOccurs = nav.GetAttribute("maxOccurs", "");
            return HasText(maxOccurs) && maxOccurs.Trim() != "1";
        }

        protected static bool HasInlineComplexTypeDefinition(XPathNavigator nav)
        {
            return nav.SelectChildren("complexType", XsdUri).Count > 0;
        }

        protected static bool HasInlineSimpleTypeDefinition(XPathNavigator nav)
        {
            return nav.SelectChildren("simpleType", XsdUri).Count > 0;
        }

        /// <summary>
        /// Removes the prefix from a qualified name: "xs:string" gives "string".
        /// </summary>
        protected static string RemoveNamespacePrefix(string qualifiedName)
        {
            if (qualifiedName == null)
                return null;

            int colon = qualifiedName.IndexOf(':');
            return colon >= 0 ? qualifiedName.Substring(colon + 1) : qualifiedName;
        }

        /// <summary>
        /// Moves the navigator from a node with a ref attribute to the global declaration it names.
        /// The navigator stays where it is when there is none.
        /// </summary>
        protected bool MoveToReferencedObject(ref XPathNavigator nav, XsdNodeType nodeType)
        {
            string reference = RemoveNamespacePrefix(nav.GetAttribute("ref", ""));
            if (!HasText(reference))
                return false;

            string kind;
            switch (nodeType)
            {
                case XsdNodeType.Element:
                    kind = "element";
                    break;
                case XsdNodeType.Attribute:
                    kind = "attribute";
                    break;
                case XsdNodeType.Group:
                    kind = "group";
                    break;
                case XsdNodeType.AttributeGroup:
                    kind = "attributeGroup";
                    break;
                default:
                    return false;
            }

            XPathNodeIterator iterator = this.SelectNodeSet(string.Format("//{0}:schema/{0}:{1}[@name=\"{2}\"]", XsdNamespacePrefix, kind, reference));
            if (!iterator.MoveNext())
                return false;

            nav = iterator.Current.Clone();
            return true;
        }

        /// <summary>
        /// Whether the node's type (its type or base attribute) is a built-in schema type.
        /// </summary>
        protected bool IsDataTypePrimitive(XPathNavigator nav)
        {
            string typeName = nav.GetAttribute("type", "");
            if (!HasText(typeName))
                typeName = nav.GetAttribute("base", "");

            return HasText(typeName) && XsdUri == LookupNamespace(nav, typeName);
        }

        /// <summary>
        /// Whether the qualified type name is a built-in schema type; its prefix is resolved
        /// against the schema element.
        /// </summary>
        protected bool IsDataTypePrimitive(string typeName)
        {
            if (!HasText(typeName))
                return false;

            XPathNodeIterator schema = this.SelectNodeSet(string.Format("/{0}:schema", XsdNamespacePrefix));
            if (!schema.MoveNext())
                return false;

            return XsdUri == LookupNamespace(schema.Current, typeName);
        }

        /// <summary>
        /// Whether the node defines or names a complex type: it is one, it holds one inline, or
        /// its type or base attribute names a global complex type.
        /// </summary>
        protected bool IsDataTypeComplex(XPathNavigator nav)
        {
            if (GetNodeType(nav) == XsdNodeType.ComplexType || HasInlineComplexTypeDefinition(nav))
                return true;

            string typeName = nav.GetAttribute("type", "");
            if (!HasText(typeName))
                typeName = nav.GetAttribute("base", "");

            if (!HasText(typeName) || this.IsDataTypePrimitive(nav))
                return false;

            string xpath = string.Format("//{0}:schema/{0}:complexType[@name=\"{1}\"]", XsdNamespacePrefix, RemoveNamespacePrefix(typeName));
            return this.SelectNodeSet(xpath).Count > 0;
        }

        #endregion // Protected Methods

        #region Private Methods

        private static string LookupNamespace(XPathNavigator nav, string qualifiedName)
        {
            int colon = qualifiedName.IndexOf(':');
            string prefix = colon >= 0 ? qualifiedName.Substring(0, colon) : string.Empty;
            return nav.LookupNamespace(prefix);
        }

        #endregion // Private Methods
    }
}
