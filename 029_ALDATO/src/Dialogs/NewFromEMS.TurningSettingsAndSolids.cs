/*
 * Builds lathe setup data from a machine model and its geometry tree. The lathe part picks a
 * B-axis or an indexed settings template, depending on whether the assembly has a turret that is
 * not indexed. It writes the names of rotation axes found in the tree into that template, then
 * rebuilds the data's custom settings from it. The shared base turns the dialog's unit into a
 * scale factor, adds STL solids as uniquely named shapes under a group, and nests axes as a chain
 * of groups. Name problems become dialog warnings, while a missing spindle, axis or template node
 * raises InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using BrateTor;
using BrateTor.SimNCApiBasics;
using EmsReader;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using gdml.Nodes.V01_00;
using gdml.Visitors;
using Color = System.Drawing.Color;
using Solid = EmsReader.Solid;
using ALDATO.Properties;
using ALDATO.Design;
using ALDATO.PluginDefs;

namespace ALDATO.Dialogs
{
    partial class NewFromEMS
    {
        public partial class Lathe : Common
        {
            /// <summary>
            /// Fills a settings template with axis node names from the geometry tree and replaces
            /// data.CustomSettings with the settings read back from that filled template.
            /// </summary>
            private void AddTurningCustomSettings(LatheMachineSetup machineSetup, Data data, gdml.Nodes.V02_00.GDML gdml)
            {
                var document = new XmlDocument();
                XmlNamespaceManager nsManager = new XmlNamespaceManager(document.NameTable);
                // Both prefixes map to the same namespace, so template paths using "x" and
                // settings code using "c" match the same elements.
                nsManager.AddNamespace("x", NS.ToString());
                nsManager.AddNamespace("c", NS.ToString());
                Find<_Group> find = new Find<_Group>();
                Find<RotationAxis> findBAxis = new Find<RotationAxis>();
                // Only the first spindle of the assembly is looked up, and its rotation axis is
                // the one recorded below.
                var spindle = machineSetup.Machine.Assembly.Spindles[0];

                if (!find.Apply(gdml, _Component.NT_GROUP, $"*/{spindle.Name}"))
                    throw new InvalidDataException("Cannot find spindle.");

                if (!findBAxis.Apply(find.FoundNode, "*RotationAxis", true))
                    throw new InvalidDataException("Cannot find spindle's RotationAxis.");

                // This spindle axis name is written as the gripper component path in both branches
                // below.
                string nodeName = findBAxis.FoundNode.NodeName;
                string nodeGripperPartName;

                // A null result means the assembly has no turret, or every turret is indexed, and
                // the indexed template is used instead.
                var turret = machineSetup.Machine.Assembly.Turrets.FirstOrDefault(t => !IsIndexedTurret(t));
                if (turret != null)
                {
                    nodeGripperPartName = turret.Name;
                    if (!find.Apply(gdml, _Component.NT_GROUP, $"*/{nodeGripperPartName}"))
                        throw new InvalidDataException("Cannot find last solid of spindle's gripper.");

                    // The turret axis is accepted whether it points along +Y or -Y, with +Y tried
                    // first.
                    if (!findBAxis.Apply(find.FoundNode, "RotationAxis", SVector3.Y_AXIS_POS) &&
                        !findBAxis.Apply(find.FoundNode, "RotationAxis", SVector3.Y_AXIS_NEG))
                        throw new InvalidDataException("Cannot find spindle's gripper RotationAxis.");

                    // The turret name is replaced by the name of its rotation axis node, and that
                    // axis name is what goes into pathToComponent.
                    nodeGripperPartName = findBAxis.FoundNode.NodeName;

                    // The template ships with the placeholder namespace "ALDATO". It is rewritten to
                    // NS so the loaded settings match the namespace bound to the "x" and "c" prefixes.
                    document.LoadXml(Encoding.UTF8.GetString(Resources.SettingsLatheBAxis).Replace("xmlns=\"ALDATO\"", $"xmlns=\"{NS}\""));
                    var xmlBAxisNode = document.SelectSingleNode("x:ALDATO_GDML/x:toolSpindle/x:bAxis/x:pathToComponent/x:string_1", nsManager) as XmlElement;
                    if (xmlBAxisNode == null)
                        throw new InvalidDataException("Cannot find XmlElement of toolSpindle/bAxis/pathToComponent/string_1.");
                    xmlBAxisNode.InnerText = nodeGripperPartName;

                    var xmlGripperBAxisNode = document.SelectSingleNode("x:ALDATO_GDML/x:toolSpindle/x:bAxis/x:pathToGripperComponent/x:string_1", nsManager) as XmlElement;
                    if (xmlGripperBAxisNode == null)
                        throw new InvalidDataException("Cannot find XmlElement of toolSpindle/bAxis/pathToGripperComponent/string_1.");
                    xmlGripperBAxisNode.InnerText = nodeName;
                }
                else
                {
                    // The indexed template gets the same namespace rewrite as the B-axis one and
                    // only needs the spindle axis name.
                    document.LoadXml(Encoding.UTF8.GetString(Resources.SettingsLatheIndexed).Replace("xmlns=\"ALDATO\"", $"xmlns=\"{NS}\""));
                    var xmlOffsetGripperAxisNode = document.SelectSingleNode("x:ALDATO_GDML/x:toolSpindle/x:indexed/x:pathToGripperComponent/x:string_1", nsManager) as XmlElement;
                    if (xmlOffsetGripperAxisNode == null)
                        throw new InvalidDataException("Cannot find XmlElement of toolSpindle/indexed/pathToGripperComponent/string_1.");
                    xmlOffsetGripperAxisNode.InnerText = nodeName;
                }

                XmlNodeList nodeList = document.SelectNodes("x:ALDATO_GDML/x:toolSpindle", nsManager);
                if (nodeList == null)
                    return;

                var node = document.SelectSingleNode("x:ALDATO_GDML/x:toolSpindle/x:safetyOffset", nsManager);

                XmlElement nodeOffset = node as XmlElement;
                if (nodeOffset != null)
                {
                    //Wert des Toolchange Movements setzen
                    if (machineSetup.Project.FromToolChangeMovements.Any())
                    {
                        // The first tool change movement is used as a position in the ROTITEM
                        // list; XPath positions start at 1. The query is run relative to the
                        // safetyOffset element.
                        XmlElement nodeTCMovement = nodeOffset.SelectSingleNode(string.Format(@"ALDATO_GDML/Axes/MachineAxes/RotationAxes/ROTITEM[{0}]", machineSetup.Project.FromToolChangeMovements.First()), nsManager) as XmlElement;
                        if (nodeTCMovement != null)
                        {
                            // When both nodes exist, the MachineIndex text of the chosen rotation
                            // item is copied into the tool change offset index.
                            XmlElement nodeTCMovementIndex = nodeOffset.SelectSingleNode(@"ALDATO_GDML/toolChangePosition/offsetData/int_1", nsManager) as XmlElement;
                            XmlElement nodeTCMovementIndexValue = nodeTCMovement.SelectSingleNode(@"ALDATO_GDML/MachineIndex", nsManager) as XmlElement;

                            if (nodeTCMovementIndex != null && nodeTCMovementIndexValue != null)
                                nodeTCMovementIndex.InnerText = nodeTCMovementIndexValue.InnerText;
                        }
                    }
                }

                var cco = new CustomSettings();
                var sb = new StringBuilder();
                // Parses the filled template into owners, categories and settings; sb is the
                // StringBuilder handed to the reader.
                cco.ReadFromXML(document.DocumentElement, nsManager, sb, false);

                var cos = data.CustomSettings;
                // Clearing first means the template fully replaces any settings already held in
                // data, rather than merging with them.
                cos.Clear();

                // Owners and categories are ordered by Name and settings by Caption, so the
                // rebuilt tree has a fixed order whatever order the template uses.
                foreach (var o in cco.OrderBy(x => x.Name))
                {
                    var owner = new Owner { Name = o.Name };
                    foreach (var c in o.OrderBy(x => x.Name))
                    {
                        var category = new Category { Name = c.Name };
                        foreach (var s in c.OrderBy(x => x.Caption))
                        {
                            var setting = new CustomSetting()
                            {
                                Type = s.Type,
                                Key = s.Key,
                                Caption = s.Caption,
                                Description = s.Description,
                                CLCode = s.CLCode,
                                Visible = s.Visible,
                                ReadOnly = s.ReadOnly,
                                Default = s.Default,
                                DefaultInch = s.DefaultInch
                            };
                            // User defined enum constants keep the order in which the parsed
                            // setting holds them.
                            foreach (var ud in s.UserDefinedEnum)
                                setting.UserDefinedEnum.Add(new Constant { Caption = ud.Caption, Key = ud.Key, Value = ud.Value });

                            category.Add(setting);
                        }
                        owner.Add(category);
                    }
                    data.CustomSettings.Add(owner);
                }
            }
        }

        public abstract partial class Common
        {
            public static readonly XNamespace NSP = "M360_GUI";
            /// <summary>
            /// Namespace taken from CustomData.NS; it replaces the template placeholder and is
            /// bound to the XPath prefixes.
            /// </summary>
            public static readonly XNamespace NS = XNamespace.Get(CustomData.NS);
            protected readonly NewFromEMS _dlg;
            /// <summary>
            /// Scale factor passed to FaceMesh.LoadSTL: 1 for metric and 25.4, the number of
            /// millimetres in an inch, for imperial.
            /// </summary>
            protected readonly double _unit;

            protected Common(NewFromEMS dlg)
            {
                _dlg = dlg;

                switch (_dlg.Unit)
                {
                    case Unit.Metric:
                        _unit = 1;
                        break;
                    case Unit.Imperial:
                        _unit = 25.4;
                        break;

                    // Any unit other than Metric or Imperial stops construction.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            /// <summary>
            /// Works in two passes. The first counts how often each cleaned name occurs. The second
            /// loads each STL file that exists, builds a shape, and gives a numeric suffix to any
            /// name that occurs more than once.
            /// </summary>
            protected void AddSolids(_Group group, IEnumerable<Solid> solids, CollisionData collisionData)
            {
                Dictionary<string, Counter> dict = new Dictionary<string, Counter>();
                // The count includes solids whose STL file is missing. Those solids are skipped
                // later, so a suffix number can be left unused.
                foreach (var s in solids.ToArray())
                {
                    // With no node passed, no warning is raised here. The key still matches the
                    // one built in the second pass, so the lookup at dict[name] finds it.
                    string name = CheckNodeName(null, s.Name);
                    if (dict.TryGetValue(name, out Counter counter))
                    {
                        var c = counter;
                        c.Max += 1;
                    }
                    else
                        dict[name] = new Counter { Max = 1 };
                }

                foreach (var s in solids)
                {
                    if (!File.Exists(s.StlFileName))
                        continue;

                    var face = new FaceMesh();
                    var oldDecimal = face.LoadSTL(s.StlFileName, _unit, out var _);
                    // The edge angle is fixed for every loaded mesh.
                    face.EdgeAngle = 18;

                    gdml.Nodes.V01_00.Solid solid = new gdml.Nodes.V01_00.Solid { Geometry = face };
                    // A colour alpha of 255 gives 0 and 200 gives 55. An alpha of 0 is kept at 0,
                    // so it ends up the same as 255.
                    byte a = (byte)(s.Color.A == 0 ? 0 : 255 - s.Color.A); //Umrechnung von XtraGrid (A=255:opak -> opak) und GL (A=255:transparent -> opak)
                    Shape shape = new Shape
                    {
                        Solid = solid,
                        Material = new Material(Color.FromArgb(s.Color.R, s.Color.G, s.Color.B), default(Color?), Color.Black, 0, Color.Black, a)
                    };
                    // Called with the shape this time, so any colon in the name is reported as a
                    // warning on that shape.
                    string name = CheckNodeName(shape, s.Name);

                    var counter = dict[name];
                    // For a name with Max above one, N is raised and appended, so repeats get
                    // suffixes starting at 1. The duplicate warning is raised only when N is 1.
                    if (counter.Max > 1)
                    {
                        counter.N = counter.N + 1;

                        if (counter.N == 1)
                            _dlg.AddMessage(shape, MessageType.Warning, Resources.MSG_DuplicatedName, name);

                        name += counter.N;
                    }

                    // If the setter rejects the name, the shape falls back to the STL file name
                    // without its extension.
                    try
                    {
                        shape.NodeName = name;
                    }
                    catch (InvalidOperationException)
                    {
                        _dlg.AddMessage(shape, MessageType.Warning, Resources.MSG_InvalidNodeName, name);
                        shape.NodeName = Path.GetFileNameWithoutExtension(s.StlFileName);
                    }

                    group.Children.Add(shape);
                    // The obstacle records FullNodeName, which is read after the shape has been
                    // added to the group.
                    if (s.IsCollisionIgnored)
                        collisionData.Obstacles.Add(new Obstacle { NodeName = shape.FullNodeName });
                }
            }

            /// <summary>
            /// Replaces each colon with an underscore. A warning is raised only when a node is
            /// given, so the counting pass stays silent.
            /// </summary>
            private string CheckNodeName(_Node sh, string solidName)
            {
                if (solidName.Contains(":"))
                {
                    if (sh != null)
                        _dlg.AddMessage(sh, MessageType.Warning, Resources.MSG_InvalidNodeName, solidName);
                    solidName = solidName.Replace(':', '_');
                }

                return solidName;
            }

            /// <summary>
            /// Each axis is added under the group returned for the axis before it, with its index,
            /// so the axes form a nested chain. The innermost group is returned, or the given group
            /// when axes is empty.
            /// </summary>
            protected _Group AddAxes(_Group group, IList<Axis> axes, IList<Solid> solids, CollisionData collisionData, Point3? homePosition = null, double? rapidFeedrate = null)
            {
                var nextChild = group;
                for (int i = 0; i < axes.Count; i++)
                    nextChild = AddAxis(nextChild, i, axes[i], solids, collisionData, homePosition, rapidFeedrate);

                return nextChild;
            }
        }
    }
}
