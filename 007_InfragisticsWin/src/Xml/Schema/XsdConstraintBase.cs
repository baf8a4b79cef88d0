namespace Infragistics.Win.Xml.Schema
{
    using System;
    using System.Xml;
    using System.Xml.XPath;
    using Infragistics.Win;

    /// <summary>
    /// Base of the constraints read from an XML schema: it holds the schema document, the
    /// node of the value set's definition and the <see cref="ValueConstraint"/> being filled,
    /// and offers the XPath helpers the readers walk the schema with. The constraints are read
    /// when the object is created.
    /// </summary>
    public abstract class XsdConstraintBase
    {
        #region Constants

        /// <summary>The namespace of XML schema nodes.</summary>
        public const string XsdUri = "http://www.w3.org/2001/XMLSchema";

        /// <summary>The prefix the XPath expressions use for <see cref="XsdUri"/>.</summary>
        protected const string XsdNamespacePrefix = "xs";

        #endregion // Constants

        #region Member Variables

        private readonly XPathDocument document;
        private readonly XmlNamespaceManager namespaceManager;
        private readonly string valueSetName;

        /// <summary>The name of the value whose constraints are read.</summary>
        protected readonly string targetValueName;

        /// <summary>The constraint the schema's rules are read into.</summary>
        protected readonly ValueConstraint valueConstraint = new ValueConstraint();

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Reads the constraints of a value set (a complex element) of the schema.
        /// </summary>
        protected XsdConstraintBase(string valueSetName, XPathDocument xpathDoc)
        {
            if (xpathDoc == null)
                throw new ArgumentNullException("xpathDoc");

            this.document = xpathDoc;
            this.valueSetName = valueSetName;
            this.targetValueName = valueSetName;
            this.namespaceManager = CreateNamespaceManager(xpathDoc);

            this.ExtractConstraints();
        }

        /// <summary>
        /// Reads the constraints of a value of a value set.
        /// </summary>
        protected XsdConstraintBase(string valueName, XsdValueSetConstraint valueSetConstraint)
        {
            if (valueSetConstraint == null)
                throw new ArgumentNullException("valueSetConstraint");

            this.document = valueSetConstraint.document;
            this.namespaceManager = valueSetConstraint.namespaceManager;
            this.valueSetName = valueSetConstraint.valueSetName;
            this.targetValueName = valueName;

            if (valueSetConstraint.XPathNavigatorToValueSetDefinition != null)
                this.XPathNavigatorToValueSetDefinition = valueSetConstraint.XPathNavigatorToValueSetDefinition.Clone();

            this.ExtractConstraints();
        }

        #endregion // Constructors

        #region Properties

        /// <summary>The name of the value set.</summary>
        public string ValueSetName
        {
            get { return this.valueSetName; }
        }

        /// <summary>The node that defines the value set, once it has been found.</summary>
        protected XPathNavigator XPathNavigatorToValueSetDefinition { get; set; }

        #endregion // Properties

        #region Abstract

        /// <summary>Reads the constraints from the schema.</summary>
        protected abstract void ExtractConstraints();

        #endregion // Abstract

        #region Helpers

        /// <summary>Returns the nodes the XPath expression selects; "xs" is the schema prefix.</summary>
        protected XPathNodeIterator SelectNodeSet(string xpath)
        {
            XPathNavigator nav = this.document.CreateNavigator();
            XPathExpression expression = nav.Compile(xpath);
            expression.SetContext(this.namespaceManager);
            return nav.Select(expression);
        }

        /// <summary>Returns true if the string has text.</summary>
        protected static bool HasText(string text)
        {
            return text != null && text.Trim().Length > 0;
        }

        /// <summary>Returns true if the node has the attribute, with text.</summary>
        protected static bool HasAttribute(string name, XPathNavigator nav)
        {
            return nav != null && HasText(nav.GetAttribute(name, ""));
        }

        /// <summary>Returns true if the node allows more or fewer than one occurrence.</summary>
        protected static bool HasNonDefaultMaxOccurs(XPathNavigator nav)
        {
            string maxOccurs = nav.GetAttribute("maxOccurs", "");
            return HasText(maxOccurs) && maxOccurs.Trim() != "1";
        }

        /// <summary>Returns true if the node defines its simple type inline.</summary>
        protected static bool HasInlineSimpleTypeDefinition(XPathNavigator nav)
        {
            return nav.SelectChildren("simpleType", XsdUri).Count > 0;
        }

        /// <summary>Returns true if the node defines its complex type inline.</summary>
        protected static bool HasInlineComplexTypeDefinition(XPathNavigator nav)
        {
            return nav.SelectChildren("complexType", XsdUri).Count > 0;
        }

        /// <summary>
        /// Returns the kind of schema node, or a value outside the enumeration for a node that
        /// is not a schema node of those kinds.
        /// </summary>
        protected static XsdNodeType GetNodeType(XPathNavigator nav)
        {
            if (nav != null && nav.NamespaceURI == XsdUri)
            {
                switch (nav.LocalName)
                {
                    case "element": return XsdNodeType.Element;
                    case "attribute": return XsdNodeType.Attribute;
                    case "attributeGroup": return XsdNodeType.AttributeGroup;
                    case "group": return XsdNodeType.Group;
                    case "simpleType": return XsdNodeType.SimpleType;
                    case "extension": return XsdNodeType.Extension;
                    case "restriction": return XsdNodeType.Restriction;
                    case "complexType": return XsdNodeType.ComplexType;
                }
            }

            return (XsdNodeType)(-1);
        }

        /// <summary>Returns the name without its namespace prefix.</summary>
        public static string RemoveNamespacePrefix(string name)
        {
            if (name == null)
                return null;

            int colon = name.IndexOf(':');
            return colon < 0 ? name : name.Substring(colon + 1);
        }

        /// <summary>
        /// Moves the navigator from a node with a "ref" attribute to the global definition it
        /// refers to. Returns false, leaving the navigator, when there is none.
        /// </summary>
        protected bool MoveToReferencedObject(ref XPathNavigator nav, XsdNodeType nodeType)
        {
            string refName = RemoveNamespacePrefix(nav.GetAttribute("ref", ""));

            if (!HasText(refName))
                return false;

            string localName;

            switch (nodeType)
            {
                case XsdNodeType.Attribute: localName = "attribute"; break;
                case XsdNodeType.AttributeGroup: localName = "attributeGroup"; break;
                case XsdNodeType.Group: localName = "group"; break;
                default: localName = "element"; break;
            }

            XPathNodeIterator iterator = this.SelectNodeSet(string.Format("//{0}:schema/{0}:{1}[@name=\"{2}\"]", XsdNamespacePrefix, localName, refName));

            if (!iterator.MoveNext())
                return false;

            nav = iterator.Current.Clone();
            return true;
        }

        /// <summary>Returns true if the node's "type" names a built-in schema type.</summary>
        protected bool IsDataTypePrimitive(XPathNavigator nav)
        {
            string type = nav.GetAttribute("type", "");

            if (!HasText(type))
                return false;

            int colon = type.IndexOf(':');

            if (colon < 0)
                return false;

            return nav.LookupNamespace(type.Substring(0, colon)) == XsdUri;
        }

        /// <summary>Returns true if the type name carries the prefix of the schema namespace.</summary>
        protected bool IsDataTypePrimitive(string typeName)
        {
            if (!HasText(typeName))
                return false;

            int colon = typeName.IndexOf(':');

            if (colon < 0)
                return false;

            return this.namespaceManager.LookupNamespace(typeName.Substring(0, colon)) == XsdUri;
        }

        /// <summary>
        /// Returns true if the node is or defines a complex type: inline, or by a "type" or
        /// "base" naming a global complex type.
        /// </summary>
        protected bool IsDataTypeComplex(XPathNavigator nav)
        {
            if (GetNodeType(nav) == XsdNodeType.ComplexType || HasInlineComplexTypeDefinition(nav))
                return true;

            string type = nav.GetAttribute("type", "");

            if (!HasText(type))
                type = nav.GetAttribute("base", "");

            if (!HasText(type) || this.IsDataTypePrimitive(type))
                return false;

            XPathNodeIterator iterator = this.SelectNodeSet(string.Format("//{0}:schema/{0}:complexType[@name=\"{1}\"]", XsdNamespacePrefix, RemoveNamespacePrefix(type)));
            return iterator.Count > 0;
        }

        private static XmlNamespaceManager CreateNamespaceManager(XPathDocument document)
        {
            XPathNavigator nav = document.CreateNavigator();
            XmlNamespaceManager manager = new XmlNamespaceManager(nav.NameTable);
            manager.AddNamespace(XsdNamespacePrefix, XsdUri);

            // The prefixes the schema itself declares are known too, so type names such as
            // "xsd:string" resolve whatever prefix the schema chose.
            if (nav.MoveToFirstChild())
            {
                while (nav.NodeType != XPathNodeType.Element && nav.MoveToNext())
                {
                }

                foreach (System.Collections.Generic.KeyValuePair<string, string> pair in nav.GetNamespacesInScope(XmlNamespaceScope.Local))
                {
                    if (pair.Key.Length > 0 && manager.LookupNamespace(pair.Key) == null)
                        manager.AddNamespace(pair.Key, pair.Value);
                }
            }

            return manager;
        }

        #endregion // Helpers
    }
}
