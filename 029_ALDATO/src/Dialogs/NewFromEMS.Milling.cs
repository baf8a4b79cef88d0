/*
 * Builds milling settings for a new Data object from a GDML model. AddMillingCustomSettings counts
 * the model's matching rotation axes and picks a 3-, 4-, 5- or 6-axis settings template from the
 * resources. It writes the found axis names into the template's rotary slots and loads the result
 * into data.CustomSettings. AxisSort orders axes by the length of their full node names while the
 * slots are filled. AddMillingComponentMap separately appends two fixed component entries to
 * data.ComponentMap.
 */
using gdml.Nodes.V02_00;
using gdml.Visitors;
using ALDATO.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EspritTNGCustomDataIO.Classes;
using EmsReader;
using System.Xml;
using System.Text;
using System.Xml.XPath;
using System.Windows.Forms;

namespace ALDATO.Dialogs
{
    public partial class NewFromEMS
    {
        public partial class Milling : Common
        {
            protected void AddMillingCustomSettings(Data data, GDML gdml)
            {
                // Collects RotationAxis nodes from the GDML model; the next line keeps only those
                // whose NodeName equals one of three fixed names.
                var findAxisFunction = new Find<RotationAxis>();
                findAxisFunction.Apply(gdml, true);

                // The count of matches decides everything after: 0 picks the 3-axis template, 1
                // the 4-axis, 2 the 5-axis, and 3 or more the 6-axis one.
                RotationAxis[] existingAxis = findAxisFunction.FoundNodes.Where(a => a.NodeName == xl[6].As() || a.NodeName == xl[7].As() || a.NodeName == xl[8].As()).ToArray();

                XmlDocument doc = new XmlDocument();
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                // The prefix is bound to NS so that the prefixed XPath queries used below resolve
                // against the template's namespace.
                nsmgr.AddNamespace(xl[29].As(), NS.ToString());
                string xml;
                // Each template is decoded as UTF-8, and one placeholder in it is replaced by a
                // string formatted with NS before the text is parsed.
                if (existingAxis.Length == 0)
                    xml = Encoding.UTF8.GetString(Resources.SettingsMilling3x)
                        .Replace(xl[10].As(), string.Format(xl[11].As(), NS));
                else if (existingAxis.Length == 1)
                    xml = Encoding.UTF8.GetString(Resources.SettingsMilling4x)
                        .Replace(xl[10].As(), string.Format(xl[11].As(), NS));
                else if (existingAxis.Length == 2)
                    xml = Encoding.UTF8.GetString(Resources.SettingsMilling5x)
                        .Replace(xl[10].As(), string.Format(xl[11].As(), NS));
                else
                    xml = Encoding.UTF8.GetString(Resources.SettingsMilling6x)
                        .Replace(xl[10].As(), string.Format(xl[11].As(), NS));

                doc.LoadXml(xml);
                // With two or three axes, each axis is sorted into a list by which of two markers
                // its full node name contains; a name holding both markers lands in both lists,
                // and one holding neither lands in none.
                List<Tuple<string, string>> secondaryList = new List<Tuple<string, string>>();
                List<Tuple<string, string>> tertiaryList = new List<Tuple<string, string>>();
                if (existingAxis.Length == 1)
                {
                    // With one axis there is nothing to order, so its NodeName goes straight into
                    // the first rotary slot; if the template lacks that slot, an
                    // InvalidDataException is thrown.
                    XmlElement axis = doc.SelectSingleNode(xl[30].As(), nsmgr) as XmlElement;
                    if (axis == null)
                        throw new InvalidDataException("Cannot insert Rotary #1 node");

                    var node = existingAxis[0];
                    var newName = node.NodeName;
                    axis.InnerText = newName;
                }
                else if (existingAxis.Length == 2)
                {
                    {
                        // These lookups only confirm that the template has both rotary slots
                        // before any text is written; the elements are fetched again when the
                        // slots are filled.
                        XmlElement axis = doc.SelectSingleNode(xl[30].As(), nsmgr) as XmlElement;
                        if (axis == null)
                            throw new InvalidDataException("Cannot insert Rotary #1 node");
                    }

                    {
                        XmlElement axis = doc.SelectSingleNode(xl[31].As(), nsmgr) as XmlElement;
                        if (axis == null)
                            throw new InvalidDataException("Cannot insert Rotary #2 node");
                    }

                    {
                        // FullNodeName is kept for classification and sorting, while NodeName is
                        // the value that gets written into a slot.
                        Tuple<string, string> rangeTuple = new Tuple<string, string>(existingAxis[0].FullNodeName, existingAxis[0].NodeName);
                        if (rangeTuple.Item1.Contains(xl[32].As())) secondaryList.Add(rangeTuple);
                        if (rangeTuple.Item1.Contains(xl[33].As())) tertiaryList.Add(rangeTuple);
                    }
                    {
                        Tuple<string, string> rangeTuple = new Tuple<string, string>(existingAxis[1].FullNodeName, existingAxis[1].NodeName);
                        if (rangeTuple.Item1.Contains(xl[32].As())) secondaryList.Add(rangeTuple);
                        if (rangeTuple.Item1.Contains(xl[33].As())) tertiaryList.Add(rangeTuple);
                    }

                    // Sorting each list by full-name length and then concatenating them puts every
                    // secondary axis before any tertiary one, shortest first within each group.
                    // For example, secondary names of length 12 and 9 plus one tertiary name of
                    // length 7 come out in the order 9, 12, 7.
                    secondaryList.Sort(AxisSort);
                    tertiaryList.Sort(AxisSort);
                    var list = secondaryList.Concat(tertiaryList);
                    using (var it = list.GetEnumerator())
                    {
                        XmlElement axis = doc.SelectSingleNode(xl[30].As(), nsmgr) as XmlElement;
                        // Each slot takes the next axis's NodeName in that order. When the
                        // sequence runs out, because an axis matched neither marker, or when the
                        // name is null, a fixed fallback name is written instead.
                        axis.InnerText = it.MoveNext() ? it.Current.Item2 ?? xl[35].As() : xl[35].As();
                        axis = doc.SelectSingleNode(xl[31].As(), nsmgr) as XmlElement;
                        axis.InnerText = it.MoveNext() ? it.Current.Item2 ?? xl[35].As() : xl[35].As();
                    }
                }
                else if (existingAxis.Length == 3)
                {
                    {
                        XmlElement axis = doc.SelectSingleNode(xl[30].As(), nsmgr) as XmlElement;
                        if (axis == null)
                            throw new InvalidDataException("Cannot insert Rotary #1 node");
                    }

                    {
                        XmlElement axis = doc.SelectSingleNode(xl[31].As(), nsmgr) as XmlElement;
                        if (axis == null)
                            throw new InvalidDataException("Cannot insert Rotary #2 node");
                    }

                    {
                        // The 6-axis template must also hold a third rotary slot; all three checks
                        // run before any slot is changed.
                        XmlElement axis = doc.SelectSingleNode(xl[36].As(), nsmgr) as XmlElement;
                        if (axis == null)
                            throw new InvalidDataException("Cannot insert Rotary #3 node");
                    }

                    {
                        Tuple<string, string> rangeTuple = new Tuple<string, string>(existingAxis[0].FullNodeName, existingAxis[0].NodeName);
                        if (rangeTuple.Item1.Contains(xl[32].As())) secondaryList.Add(rangeTuple);
                        if (rangeTuple.Item1.Contains(xl[33].As())) tertiaryList.Add(rangeTuple);
                    }
                    {
                        Tuple<string, string> rangeTuple = new Tuple<string, string>(existingAxis[1].FullNodeName, existingAxis[1].NodeName);
                        if (rangeTuple.Item1.Contains(xl[32].As())) secondaryList.Add(rangeTuple);
                        if (rangeTuple.Item1.Contains(xl[33].As())) tertiaryList.Add(rangeTuple);
                    }
                    {
                        Tuple<string, string> rangeTuple = new Tuple<string, string>(existingAxis[2].FullNodeName, existingAxis[2].NodeName);
                        if (rangeTuple.Item1.Contains(xl[32].As())) secondaryList.Add(rangeTuple);
                        if (rangeTuple.Item1.Contains(xl[33].As())) tertiaryList.Add(rangeTuple);
                    }

                    secondaryList.Sort(AxisSort);
                    tertiaryList.Sort(AxisSort);
                    var list = secondaryList.Concat(tertiaryList);
                    using (var it = list.GetEnumerator())
                    {
                        XmlElement axis = doc.SelectSingleNode(xl[30].As(), nsmgr) as XmlElement;
                        // Fills the slots the same way as in the two-axis case, extended to a
                        // third slot.
                        axis.InnerText = it.MoveNext() ? it.Current.Item2 ?? xl[35].As() : xl[35].As();
                        axis = doc.SelectSingleNode(xl[31].As(), nsmgr) as XmlElement;
                        axis.InnerText = it.MoveNext() ? it.Current.Item2 ?? xl[35].As() : xl[35].As();
                        axis = doc.SelectSingleNode(xl[37].As(), nsmgr) as XmlElement;
                        axis.InnerText = it.MoveNext() ? it.Current.Item2 ?? xl[35].As() : xl[35].As();
                    }
                }

                StringBuilder debugLog = new StringBuilder();
                // Hands the filled document root and the same namespace manager to
                // data.CustomSettings. With no matching axes, the 3-axis template arrives
                // unchanged apart from the replaced placeholder.
                data.CustomSettings.ReadFromXML(doc.DocumentElement, nsmgr, debugLog, false);
            }

            /// <summary>
            /// Comparison for List.Sort that looks only at the length of Item1, the full node name,
            /// so lengths 8 and 11 compare as -1. Equal lengths compare as 0, and List.Sort is
            /// unstable, so the order of such ties is not fixed.
            /// </summary>
            private int AxisSort(Tuple<string, string> x, Tuple<string, string> y)
            {
                return x.Item1.Length.CompareTo(y.Item1.Length);
            }

            /// <summary>
            /// Appends two ComponentNode entries, each built from a fixed type and node name, to
            /// data.ComponentMap in that order.
            /// </summary>
            protected void AddMillingComponentMap(Data data)
            {
                data.ComponentMap.Add(new ComponentNode { Type = xl[23].As(), NodeName = xl[24].As() });
                data.ComponentMap.Add(new ComponentNode { Type = xl[1].As(), NodeName = xl[25].As() });
            }
        }
    }
}
