using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using gdml.Nodes;
using V2 = gdml.Nodes.V02_00;

namespace gdml.IO
{
    /// <summary>
    /// Reads node trees from XML written by <see cref="GdmlSaver"/>. What does not fit the model
    /// (an unknown element, a value that cannot be read) is left out and listed in
    /// <see cref="Errors"/>. An encrypted body (element "simpleContent") or a signature
    /// ("Signature") is recognised and marked on the key node, not decrypted or checked.
    /// </summary>
    public class GdmlLoader
    {
        internal const string SchemaVersionAttribute = "schemaVersion";
        private const string EncryptedElement = "simpleContent";
        private const string SignatureElement = "Signature";

        private readonly GdmlVersion version;

        public GdmlLoader(GdmlVersion version) { this.version = version; }

        /// <summary>The problems met while reading.</summary>
        public List<string> Errors { get; } = new List<string>();

        /// <summary>Reads <paramref name="element"/> as a node; <paramref name="type"/>, when given, is the type it must have.</summary>
        public __Node ReadNode(XmlElement element, Type type)
        {
            var found = FindNodeType(version, element.LocalName);
            if (type != null && (found == null || !type.IsAssignableFrom(found)))
                found = type.IsAbstract ? null : type;
            if (found == null)
            {
                Errors.Add($"unknown element '{element.Name}'.");
                return null;
            }
            var node = (__Node)Activator.CreateInstance(found, true);
            ReadInto(node, element);
            return node;
        }

        private void ReadInto(__Node node, XmlElement element)
        {
            var fields = __Node.StateFields(node.GetType()).ToList();
            foreach (XmlAttribute a in element.Attributes)
            {
                if (a.Name == "xmlns" || a.Prefix == "xmlns" || node is Nodes.V01_00.GDML && a.Name == SchemaVersionAttribute) continue;
                var f = fields.FirstOrDefault(x => x.Name == a.Name && XmlValue.IsAttribute(x.FieldType));
                if (f == null) { node[a.Name] = a.Value; continue; }
                try { f.SetValue(node, XmlValue.Parse(a.Value, f.FieldType)); }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                {
                    Errors.Add($"'{a.Value}' is no valid value of attribute '{a.Name}' of '{element.Name}'.");
                }
            }

            bool encrypted = false, signed = false;
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.LocalName == EncryptedElement) { encrypted = true; continue; }
                if (child.LocalName == SignatureElement) { signed = true; continue; }
                if (!string.IsNullOrEmpty(child.Prefix)) continue;
                var wrapper = fields.FirstOrDefault(f => !XmlValue.IsAttribute(f.FieldType)
                    && string.Equals(WrapperName(f), child.LocalName, StringComparison.OrdinalIgnoreCase)
                    && !(FindNodeType(version, child.LocalName) is Type t && Accepts(f).IsAssignableFrom(t)));
                if (wrapper != null)
                {
                    foreach (var item in child.ChildNodes.OfType<XmlElement>())
                    {
                        var n = ReadNode(item, Accepts(wrapper));
                        if (n != null) Assign(node, wrapper, n);
                    }
                    continue;
                }
                var childNode = ReadNode(child, null);
                if (childNode == null) continue;
                var target = fields.FirstOrDefault(f => !XmlValue.IsAttribute(f.FieldType) && !(f.GetValue(node) is INodeList)
                                 && string.Equals(f.Name, child.LocalName, StringComparison.OrdinalIgnoreCase) && Accepts(f).IsInstanceOfType(childNode))
                             ?? fields.FirstOrDefault(f => typeof(__Node).IsAssignableFrom(f.FieldType) && f.GetValue(node) == null && Accepts(f).IsInstanceOfType(childNode))
                             ?? fields.FirstOrDefault(f => typeof(__Node).IsAssignableFrom(f.FieldType) && Accepts(f).IsInstanceOfType(childNode))
                             ?? fields.FirstOrDefault(f => f.GetValue(node) is INodeList && Accepts(f).IsInstanceOfType(childNode));
                if (target == null)
                    Errors.Add($"'{child.Name}' is not allowed in '{element.Name}'.");
                else
                    Assign(node, target, childNode);
            }
            if ((encrypted || signed) && node is V2.KeyNode key)
                key.SetProtection(encrypted, signed);
            // An encrypted body stands in the place of the key node; the header says which it is.
            if (encrypted && node is V2.Content content && content.KeyNode == null
                && FindNodeType(version, content.GdmlInfo?.DocumentInfo?.KeyNode ?? "") is Type keyType && typeof(V2.KeyNode).IsAssignableFrom(keyType))
            {
                var hidden = (V2.KeyNode)Activator.CreateInstance(keyType, true);
                hidden.SetProtection(true, signed);
                content.KeyNode = hidden;
            }
        }

        private static void Assign(__Node node, FieldInfo field, __Node child)
        {
            if (field.GetValue(node) is INodeList list) list.AddNode(child);
            else
            {
                field.SetValue(node, child);
                child.SetParent(node);
            }
        }

        /// <summary>The node type a node field or node list takes.</summary>
        internal static Type Accepts(FieldInfo f)
        {
            for (var t = f.FieldType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(NodeList<>)) return t.GetGenericArguments()[0];
            return f.FieldType;
        }

        /// <summary>The name of the element that wraps a field's nodes: the field name, capitalized.</summary>
        internal static string WrapperName(FieldInfo f) => char.ToUpperInvariant(f.Name[0]) + f.Name.Substring(1);

        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();

        /// <summary>The node type of an element name in a schema: schema 2 has its own types and those of schema 1.</summary>
        internal static Type FindNodeType(GdmlVersion version, string elementName)
        {
            var key = version + "/" + elementName;
            lock (TypeCache)
            {
                if (TypeCache.TryGetValue(key, out var cached)) return cached;
                var spaces = version == GdmlVersion.V01_00
                    ? new[] { typeof(Nodes.V01_00.GDML).Namespace }
                    : new[] { typeof(V2.GDML).Namespace, typeof(Nodes.V01_00.GDML).Namespace };
                var types = typeof(__Node).Assembly.GetTypes()
                    .Where(t => typeof(__Node).IsAssignableFrom(t) && !t.IsAbstract && __Node.GetXmlElementName(t) == elementName).ToList();
                Type found = null;
                foreach (var ns in spaces)
                {
                    // the most derived type of the schema, e.g. V02_00.GDML rather than V01_00.GDML
                    found = types.Where(t => t.Namespace == ns).OrderByDescending(Depth).FirstOrDefault();
                    if (found != null) break;
                }
                return TypeCache[key] = found;
            }
        }

        private static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }
    }
}
