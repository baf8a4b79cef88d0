/*
 * Splits a schema 1 document into schema 2 documents keyed by file name. Component file names are
 * reserved first, so that references can be pointed at them while each key node is converted. Each
 * converted node is then wrapped in a new document whose info names the key element and title.
 */
using System.Collections.Generic;
using System.Linq;
using gdml.Nodes;
using V1 = gdml.Nodes.V01_00;
using V2 = gdml.Nodes.V02_00;

namespace gdml.IO
{
    public static class GdmlIO
    {
        /// <summary>
        /// Converts a schema 1 document to schema 2 documents, one per key node: the machine
        /// definition, each machine component and each controller definition, named
        /// "&lt;name or id&gt;.gdml". References to a component of the same document are pointed at
        /// its new file.
        /// </summary>
        public static Dictionary<string, V2.GDML> Convert(V1.GDML document)
        {
            var result = new Dictionary<string, V2.GDML>();
            var fileOfComponent = new Dictionary<string, string>();
            // Only earlier component files count as taken here, since result is still empty. A
            // repeated id overwrites its earlier file name.
            foreach (var mc in document.MachineComponents)
                fileOfComponent[mc.Id] = FileName(mc.NodeName ?? mc.Id, result.Keys.Concat(fileOfComponent.Values));

            var keyNodes = new List<KeyValuePair<string, __Node>>();
            if (document.MachineDefinition != null)
                keyNodes.Add(new KeyValuePair<string, __Node>(FileName(document.MachineDefinition.NodeName ?? "Machine", fileOfComponent.Values), document.MachineDefinition));
            foreach (var mc in document.MachineComponents)
                keyNodes.Add(new KeyValuePair<string, __Node>(fileOfComponent[mc.Id], mc));
            foreach (var cd in document.ControllerDefinitions)
                keyNodes.Add(new KeyValuePair<string, __Node>(FileName(cd.Name ?? "Controller", keyNodes.Select(k => k.Key)), cd));

            foreach (var kv in keyNodes)
            {
                var key = __Node.Convert<V2.KeyNode>(GdmlVersion.V02_00, kv.Value);
                // Only references with no file whose component belongs to this document get a
                // file; other references stay unchanged.
                foreach (var cref in Visitors.Find<V1.ComponentReference>.FindAll(key))
                    if (string.IsNullOrEmpty(cref.ReferencedFile) && cref.ReferencedComponent != null
                        && fileOfComponent.TryGetValue(cref.ReferencedComponent, out var file))
                        cref.ReferencedFile = file;
                var doc = new V2.GDML();
                doc.Content.GdmlInfo = new V2.GdmlInfo();
                var info = doc.Content.GdmlInfo.MakeDocumentInfo();
                info.KeyNode = __Node.GetXmlElementName(key.GetType());
                info.Title = kv.Value.NodeName;
                doc.Content.KeyNode = key;
                result[kv.Key] = doc;
            }
            return result;
        }

        private static string FileName(string name, IEnumerable<string> taken)
        {
            var set = new HashSet<string>(taken);
            var file = name + ".gdml";
            // With "a.gdml" and "a_2.gdml" taken, the loop returns "a_3.gdml".
            for (int i = 2; set.Contains(file); i++) file = $"{name}_{i}.gdml";
            return file;
        }
    }
}
