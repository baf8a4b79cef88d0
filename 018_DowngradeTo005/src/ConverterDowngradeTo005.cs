/*
 * Downgrades a custom-data XML element from the 6.0 schema namespace to the 5.0 one. It moves the
 * element to the 5.0 namespace by text replacement and re-parsing into the same owner document. It
 * then writes the new version number and maps a default-transformation value that 5.0 lacks to
 * "Undefined". Finally it flattens CustomSettings from Owner/Category grouping into a flat list.
 * On success the caller's reference points at the new element; failures return an IOResult code,
 * sometimes with no message added to errors.
 */
using EspritTNGCustomDataIO;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DowngradeTo005
{
    public class ConverterDowngradeTo005 : ICustomDataConverter
    {
        const string NSPrefix = CustomData.NSPrefix;
        public Version VersionFrom => Version.Parse("6.0");

        public Version VersionTo => Version.Parse("5.0");

        public IOResult Convert(ref XmlElement oldData, StringBuilder errors)
        {
            if (oldData.OwnerDocument == null)
            {
                errors.AppendLine("Data element must be part of a document.");
                return IOResult.InternalError;
            }

            string namespaceFrom = $"{NSPrefix}/{VersionFrom}";
            string namespaceTo = $"{NSPrefix}/{VersionTo}";

            // The namespace must match the 6.0 URI exactly; the error reports only the text after
            // its last slash.
            if (oldData.NamespaceURI != $"{NSPrefix}/{VersionFrom}")
            {
                errors.AppendLine($"Invalid version. Ecpected: {VersionFrom}, found: {oldData.NamespaceURI.Split('/').Last()}");
                return IOResult.UnknownVersion;
            }

            XmlElement data;
            // Replace rewrites every occurrence of the 6.0 URI string in the serialized XML,
            // including any in text or attribute values. The parsed node belongs to the owner
            // document but is not inserted anywhere; oldData stays where it was.
            using (StringReader strReader = new StringReader(oldData.OuterXml.Replace(namespaceFrom, namespaceTo)))
            using (XmlReader reader = XmlReader.Create(strReader))
                data = (XmlElement)oldData.OwnerDocument.ReadNode(reader);

            if (data == null)
            {
                errors.AppendLine("New data element can't be created.");
                return IOResult.InternalError;
            }

            // Elements sit in a namespace, so every XPath query uses prefix "c"; unprefixed names
            // would match nothing.
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(oldData.OwnerDocument.NameTable);
            nsMgr.AddNamespace("c", namespaceTo);

            //new version number
            XmlElement versionNode = data.SelectSingleNode("c:Version", nsMgr) as XmlElement;
            if (versionNode == null) return IOResult.InternalError;
            // Major of "5.0" yields "5", so the element text becomes "5".
            versionNode.InnerText = VersionTo.Major.ToString();

            //remove/replace unsupported settings (those not existing in version 5.0)
            var nodes = data.SelectNodes("c:WorkOffsetTransformation/c:DefaultTransformations/*", nsMgr);
            if (nodes != null)
                foreach (XmlElement node in nodes.OfType<XmlElement>())
                {
                    switch (node.InnerText)
                    {
                        case "RotateAutoYesNoTranslation":
                            node.InnerText = "Undefined"; break;
                    }
                }

            XmlElement customSettingsNode = data.SelectSingleNode("c:CustomSettings", nsMgr) as XmlElement;
            if (customSettingsNode == null) return IOResult.InternalError;

            XmlElement newCustomSettingsNode = oldData.OwnerDocument.CreateElement("CustomSettings", namespaceTo);
            // Each level is snapshotted with ToArray, and a missing result becomes an empty array.
            foreach (XmlElement owner in customSettingsNode.SelectNodes("c:Owner", nsMgr)?.OfType<XmlElement>()?.ToArray() ?? new XmlElement[0])
                foreach (XmlElement category in owner.SelectNodes("c:Category", nsMgr)?.OfType<XmlElement>()?.ToArray() ?? new XmlElement[0])
                    foreach (XmlElement customSettingNode in category.SelectNodes("c:CustomSetting", nsMgr)?.OfType<XmlElement>()?.ToArray() ?? new XmlElement[0])
                    {
                        // The copy is edited and moved, leaving the grouped original untouched
                        // until the whole block is replaced.
                        XmlElement newCustomSettingNode = (XmlElement)customSettingNode.Clone();
                        newCustomSettingNode = (XmlElement)oldData.OwnerDocument.ImportNode(newCustomSettingNode, true);

                        XmlElement typeNode = (XmlElement)newCustomSettingNode.SelectSingleNode("c:Type", nsMgr);
                        XmlElement ownerNode = oldData.OwnerDocument.CreateElement("Owner", namespaceTo);
                        ownerNode.InnerText = owner.GetAttribute("name");
                        // When the copy has no Type child, InsertAfter with a null reference puts
                        // Owner first; otherwise the order is Type, Owner, Category.
                        newCustomSettingNode.InsertAfter(ownerNode, typeNode);

                        XmlElement categoryNode = oldData.OwnerDocument.CreateElement("Category", namespaceTo);
                        categoryNode.InnerText = category.GetAttribute("name");
                        newCustomSettingNode.InsertAfter(categoryNode, ownerNode);

                        newCustomSettingsNode.AppendChild(newCustomSettingNode);
                    }
            // The grouped CustomSettings block inside data is swapped for the flat one.
            customSettingsNode.ParentNode?.ReplaceChild(newCustomSettingsNode, customSettingsNode);

            // Hands the converted element back through the ref parameter.
            oldData = data;
            return IOResult.Success;
        }
    }
}
