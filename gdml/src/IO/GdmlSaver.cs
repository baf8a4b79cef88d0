using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using gdml.Nodes;
using V1 = gdml.Nodes.V01_00;
using V2 = gdml.Nodes.V02_00;

namespace gdml.IO
{
    /// <summary>Writes a node the way <see cref="GDMLWriteHook.handler"/> is given to write it.</summary>
    public delegate void GDMLWriteHandler(__Node node, XmlWriter xmlWriter, GdmlSaver gdmlSaver, EventHandler<WriteDefaultEventArgs> writeDefault, object userData);

    /// <summary>Replaces the writing of the nodes of one type (see <see cref="GdmlFile.SaveToFile"/>).</summary>
    public class GDMLWriteHook
    {
        public GDMLWriteHandler handler;
        public object userData;
    }

    /// <summary>Arguments of the default writer handed to a write hook: the sender is the node to write.</summary>
    public class WriteDefaultEventArgs : EventArgs
    {
        public WriteDefaultEventArgs(XmlWriter xmlWriter, GdmlSaver gdmlSaver)
        {
            XmlWriter = xmlWriter;
            GdmlSaver = gdmlSaver;
        }

        public XmlWriter XmlWriter { get; }
        public GdmlSaver GdmlSaver { get; }
    }

    /// <summary>
    /// Writes a node tree as XML: each node an element (<see cref="__Node.GetXmlElementName"/>),
    /// its value fields attributes named like the fields, its node fields and lists child
    /// elements. A list, or a node field, that another field could also take is wrapped in an
    /// element named like the field, so that it reads back into the same field.
    /// </summary>
    public class GdmlSaver
    {
        /// <summary>The archive extension of packed documents.</summary>
        public const string PackedExtension = ".gdz";

        private readonly __Node root;

        public GdmlSaver(__Node root) { this.root = root; }

        /// <summary>Writes a zip archive (extension .gdz) with the document as its one entry.</summary>
        public bool IsPacked { get; set; }

        /// <summary>Hooks that replace the writing of the nodes of a type.</summary>
        public Dictionary<Type, GDMLWriteHook> Hooks { get; set; }

        /// <summary>Saves the document; a packed one gets the archive extension, which <paramref name="fileName"/> then carries.</summary>
        public void SaveToFile(ref string fileName)
        {
            if (IsPacked)
            {
                fileName = Path.ChangeExtension(fileName, PackedExtension);
                using (var fs = File.Create(fileName))
                    GdmlFile.WriteArchive(new Dictionary<string, __Node> { { Path.GetFileNameWithoutExtension(fileName) + ".gdml", root } }, fs, Hooks);
            }
            else
                using (var fs = File.Create(fileName))
                    Save(fs);
        }

        /// <summary>Writes the document to <paramref name="stream"/>, which stays open.</summary>
        public void Save(Stream stream)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (var w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                WriteNode(root, w);
                w.WriteEndDocument();
            }
        }

        /// <summary>Writes <paramref name="node"/> and its subtree, through the hook for its type if there is one.</summary>
        public void WriteNode(__Node node, XmlWriter xmlWriter)
        {
            if (Hooks != null && Hooks.TryGetValue(node.GetType(), out var hook) && hook?.handler != null)
                hook.handler(node, xmlWriter, this, (s, e) => WriteDefault((__Node)s, e.XmlWriter), hook.userData);
            else
                WriteDefault(node, xmlWriter);
        }

        private void WriteDefault(__Node node, XmlWriter w)
        {
            var type = node.GetType();
            w.WriteStartElement(__Node.GetXmlElementName(type));
            if (node is V1.GDML)
                w.WriteAttributeString(GdmlLoader.SchemaVersionAttribute, node is V2.GDML ? "2.0" : "1.0");
            if (node is V2.DocumentInfo info && ReferenceEquals(node.Parent?.Parent?.Parent, root))
                info.Touch();

            var fields = __Node.StateFields(type).ToList();
            var written = new HashSet<string>();
            foreach (var f in fields.Where(f => XmlValue.IsAttribute(f.FieldType)))
            {
                var v = f.GetValue(node);
                if (v == null) continue;
                w.WriteAttributeString(f.Name, XmlValue.Format(v));
                written.Add(f.Name);
            }
            foreach (var kv in node.ExtraAttributes)
                if (!written.Contains(kv.Key))
                    w.WriteAttributeString(kv.Key, kv.Value);

            foreach (var f in fields.Where(f => !XmlValue.IsAttribute(f.FieldType)))
            {
                var v = f.GetValue(node);
                if (v is __Node child)
                {
                    bool wrap = NeedsWrapper(fields, f, child.GetType());
                    if (wrap) w.WriteStartElement(GdmlLoader.WrapperName(f));
                    WriteNode(child, w);
                    if (wrap) w.WriteEndElement();
                }
                else if (v is INodeList list && list.ToArray().Length > 0)
                {
                    bool wrap = NeedsWrapper(fields, f, list.ItemType);
                    if (wrap) w.WriteStartElement(GdmlLoader.WrapperName(f));
                    foreach (var item in list.ToArray()) WriteNode(item, w);
                    if (wrap) w.WriteEndElement();
                }
            }
            w.WriteEndElement();
        }

        /// <summary>True when a field other than <paramref name="field"/> could take a node of <paramref name="type"/>.</summary>
        internal static bool NeedsWrapper(IList<FieldInfo> fields, FieldInfo field, Type type)
        {
            if (!typeof(INodeList).IsAssignableFrom(field.FieldType) &&
                string.Equals(__Node.GetXmlElementName(type), field.Name, StringComparison.OrdinalIgnoreCase))
                return false;
            return fields.Any(g => g != field && !XmlValue.IsAttribute(g.FieldType)
                && (GdmlLoader.Accepts(g).IsAssignableFrom(type) || type.IsAssignableFrom(GdmlLoader.Accepts(g))));
        }
    }
}
