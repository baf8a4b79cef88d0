using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using gdml.Nodes;
using V1 = gdml.Nodes.V01_00;

namespace gdml.IO
{
    /// <summary>Reading and writing of GDML documents.</summary>
    public static class GdmlFile
    {
        /// <summary>The problems found while reading a document.</summary>
        public class ValidationFailedEventArgs : EventArgs
        {
            public ValidationFailedEventArgs(string fileName, IEnumerable<string> errors)
            {
                FileName = fileName;
                Errors = string.Join(Environment.NewLine, errors);
            }

            public string FileName { get; }
            public string Errors { get; }
            /// <summary>Set to stop reading; the load then fails with a <see cref="GdmlException"/>.</summary>
            public bool Cancel { get; set; }
        }

        /// <summary>Raised when a document does not fit the model; the parts that fit are read.</summary>
        public static event EventHandler<ValidationFailedEventArgs> ValidationFailed;

        public static __Node LoadFromFile(string fileName, out GdmlVersion version) =>
            LoadFromFile(new GdmlFileInfo(fileName), out version);

        /// <summary>
        /// Reads a document of this library's schemas. Documents of the engine's formats give their
        /// version and no node; an encrypted document gives <see cref="GdmlVersion.ErrorGdml03Encrypted"/>
        /// and its tree with an empty, encrypted key node.
        /// </summary>
        public static __Node LoadFromFile(GdmlFileInfo file, out GdmlVersion version)
        {
            XmlDocument doc;
            using (var s = file.OpenRead()) doc = Load(s, file.ToString());
            version = VersionOf(doc.DocumentElement);
            if (version != GdmlVersion.V01_00 && version != GdmlVersion.V02_00) return null;

            var loader = new GdmlLoader(version);
            var root = loader.ReadNode(doc.DocumentElement, typeof(V1.GDML));
            if (loader.Errors.Count > 0)
            {
                var e = new ValidationFailedEventArgs(file.ToString(), loader.Errors);
                ValidationFailed?.Invoke(file, e);
                if (e.Cancel) throw new GdmlException(e.Errors);
            }
            if ((root as V1.GDML)?.Content?.KeyNode?.WasEncrypted == true)
                version = GdmlVersion.ErrorGdml03Encrypted;
            return root;
        }

        /// <summary>Reads a document as XML, with a namespace manager that knows the prefixes the root declares.</summary>
        public static XmlDocument GetXmlDocument(string fileName, out XmlNamespaceManager nsmgr, out GdmlVersion version)
        {
            XmlDocument doc;
            using (var s = new GdmlFileInfo(fileName).OpenRead()) doc = Load(s, fileName);
            nsmgr = new XmlNamespaceManager(doc.NameTable);
            foreach (XmlAttribute a in doc.DocumentElement.Attributes)
                if (a.Prefix == "xmlns") nsmgr.AddNamespace(a.LocalName, a.Value);
            version = VersionOf(doc.DocumentElement);
            return doc;
        }

        private static XmlDocument Load(Stream s, string name)
        {
            var doc = new XmlDocument();
            try { doc.Load(s); }
            catch (XmlException e) { throw new GdmlException($"{name}: {e.Message}", e); }
            return doc;
        }

        /// <summary>
        /// The format of a document: root "gdml" with schemaVersion 1.x or 2.x, or root "GDML" of
        /// the engine with version 2.x or 3.x.
        /// </summary>
        internal static GdmlVersion VersionOf(XmlElement root)
        {
            string text = root.LocalName == "gdml" ? root.GetAttribute(GdmlLoader.SchemaVersionAttribute)
                : root.LocalName == "GDML" ? root.GetAttribute("version") : null;
            if (string.IsNullOrEmpty(text) || !int.TryParse(text.Split('.')[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out var major))
                return GdmlVersion.Unknown;
            if (root.LocalName == "gdml")
                return major == 1 ? GdmlVersion.V01_00 : major == 2 ? GdmlVersion.V02_00 : GdmlVersion.Unknown;
            return major == 2 ? GdmlVersion._2_0_0 : major == 3 ? GdmlVersion.Gdml30 : GdmlVersion.Unknown;
        }

        /// <summary>Saves <paramref name="node"/> as the file or archive entry <paramref name="file"/>, with optional write hooks.</summary>
        public static void SaveToFile(__Node node, GdmlFileInfo file, Dictionary<Type, GDMLWriteHook> hooks = null)
        {
            var saver = new GdmlSaver(node) { Hooks = hooks };
            file.Write(saver.Save);
        }

        public static void SaveToStream(__Node node, Stream stream) => new GdmlSaver(node).Save(stream);

        /// <summary>Writes several documents as one zip archive, each under its name.</summary>
        public static void SaveToStream<T>(Dictionary<string, T> documents, Stream stream) where T : __Node =>
            WriteArchive(documents.ToDictionary(kv => kv.Key, kv => (__Node)kv.Value), stream, null);

        internal static void WriteArchive(Dictionary<string, __Node> documents, Stream stream, Dictionary<Type, GDMLWriteHook> hooks)
        {
            using (var zs = new ZipOutputStream(stream) { IsStreamOwner = false })
            {
                foreach (var kv in documents)
                {
                    zs.PutNextEntry(new ZipEntry(kv.Key));
                    new GdmlSaver(kv.Value) { Hooks = hooks }.Save(zs);
                    zs.CloseEntry();
                }
                zs.Finish();
            }
        }
    }
}
