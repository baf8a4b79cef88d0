/*
 * Converts a milling machine setup read from an EMS file into three outputs stored on the owning
 * dialog: a GDML machine document, a GDML controller document and an XML project. CreateMachine
 * builds the machine node tree from the setup's solids, axes and first head station, and stores it
 * in _dlg.gdmlMachine. CreateController and CreateProject both read _dlg.gdmlMachine, so
 * CreateMachine has to run before them. The three outputs are linked by shared strings: the
 * configuration name CFG_Default and the machine reference, which is the machine name plus
 * "_Machine". Each Create method calls _dlg.AddMessage only when it runs to its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BrateTor.SimNCApiBasics;
using ICSharpCode.SharpZipLib.Zip;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
namespace ALDATO.Dialogs
{
    public partial class NewFromEMS : Form
    {
        public partial class Milling : Common
        {
            /// <summary>
            /// Each Create method reads names and file paths from _dlg and stores its result back
            /// on it.
            /// </summary>
            public Milling(NewFromEMS dlg) : base(dlg)
            {
            }

            /// <summary>
            /// Keyed by holder type. CreateMachine subtracts the looked-up value from the scaled Z
            /// of the tool position when it places the spindle rotation axis. A holder type missing
            /// from this table gives 0, so the Z is used unchanged.
            /// </summary>
            private static readonly Dictionary<EmsReader.EToolHolder, double>
                toolHolderLengths = new Dictionary<EmsReader.EToolHolder, double>
                {
                    { EmsReader.EToolHolder.BT30, 47.2 },
                    { EmsReader.EToolHolder.BT40, 68.2 },
                    { EmsReader.EToolHolder.BT50, 82.2 },
                    { EmsReader.EToolHolder.HSK63, 101.2 },
                    { EmsReader.EToolHolder.HSK100, 161.2 },
                };

            /// <summary>
            /// Builds the milling machine tree: the assembly holds the static base, the spindle
            /// path (head axes, then spindle rotation, then holder), the table path (table axes,
            /// then fixture and workpiece adapters) and the magazine.
            /// </summary>
            public void CreateMachine(EmsReader.MillMachineSetup machineSetup)
            {
                var machine = machineSetup.Machine;
                var mechatronicAssembly = machine.Assembly;
                var machineBase = mechatronicAssembly.MachineBase;
                var head = mechatronicAssembly.Head;
                var table = mechatronicAssembly.Table;

                // A new file id and the current time are written on each call, so two runs on the
                // same EMS file give documents that differ in these fields.
                _dlg.gdmlMachine = new gdml.Nodes.V02_00.GDML
                {
                    Content = new gdml.Nodes.V02_00.Content
                    {
                        GdmlInfo = new gdml.Nodes.V02_00.GdmlInfo
                        {
                            DocumentInfo = new gdml.Nodes.V02_00.DocumentInfo
                            {
                                FileId = Guid.NewGuid().ToString(),
                                KeyNode = "KND_S_Document",
                                Application = new gdml.Nodes.V02_00.Application
                                {
                                    Name = Resources.AppName,
                                    Version = Build.version.ToString(),
                                },
                                Title = _dlg.MachineName,
                                Summary = "From EMS file: " + System.IO.Path.GetFileName(_dlg.EMSFile),
                                Copyright = Settings.Default.Copyright,
                                Created = DateTime.Now,
                                CreatedBy = new gdml.Nodes.V02_00.CreatedBy
                                    { Name = Settings.Default.Editor, Organization = Settings.Default.Organization },
                            },
                            MachineInfo = new gdml.Nodes.V02_00.MachineInfo
                                { MachineType = gdml.Nodes.MachineType.Milling },
                        },
                        KeyNode = new gdml.Nodes.V01_00.MachineDefinition
                        {
                            Machine = new gdml.Nodes.V01_00.Machine
                            {
                                Child = new gdml.Nodes.V01_00.Group { NodeName = "Machine" }
                            },
                            MachineData = new gdml.Nodes.V01_00.MachineData(),
                        },
                    }
                };
                // Reads the root group back out of the document just built; every node added below
                // hangs from it.
                var machineDefinition = _dlg.gdmlMachine.Content.KeyNode as gdml.Nodes.V01_00.MachineDefinition;
                var machineRoot = machineDefinition?.Machine.Child as gdml.Nodes.V01_00.Group;
                if (machineRoot == null)
                    return;

                // Collision data for every solid added below goes into this configuration. The
                // name CFG_Default is repeated in the controller info and the project XML.
                var configuration = new gdml.Nodes.V01_00.Configuration() {ConfigurationName = "CFG_Default"};
                machineDefinition.MachineData.Configuration.Add(configuration);

                //<<<===== Machine
                var ma = new gdml.Nodes.V01_00.Group() {NodeName = "KND_N_Machine_Assembly"}; //=====>>> Machine Assembly
                machineRoot.Children.Add(ma);

                var mb = new gdml.Nodes.V01_00.Group()
                    {NodeName = "KND_N_Machine_Base"}; //=====>>> Machine Base (Group)
                var sp = new gdml.Nodes.V01_00.Group()
                    {NodeName = "SP1_Spindle"}; //=====>>> Spindle Path (Group)
                var tp = new gdml.Nodes.V01_00.Group()
                    {NodeName = "KND_N_Table_Path"}; //=====>>> Table Path (Group)
                var mg = new gdml.Nodes.V01_00.Magazine()
                    {NodeName = "MA1_Magazine"}; //=====>>> Magazine

                // The order of these children is the order of the assembly's groups in the
                // document.
                ma.Children.Add(mb);
                ma.Children.Add(sp);
                ma.Children.Add(tp);
                ma.Children.Add(mg);

                // Solids with AxisIndex -1 do not move with any head or table axis, so they join
                // the machine base's own solids in the static base group.
                AddSolids(mb, machineBase.Solids, configuration.CollisionData);
                var s1 = from s in head.Solids where s.AxisIndex == -1 select s;
                var s2 = from s in table.Solids where s.AxisIndex == -1 select s;
                var s3 = s1.Concat(s2);
                AddSolids(mb, s3, configuration.CollisionData);

                // AddAxes builds the head axis chain under the spindle path and returns the node
                // that the spindle rotation axis is added to. The head's rapid feedrate is passed
                // only here; the table call omits it.
                var sp0 = AddAxes(sp, head.Axes, head.Solids, configuration.CollisionData, null, head.RapidFeedrate);
                foreach (var axis in gdml.Visitors.Find<gdml.Nodes.V01_00._Axis>.FindAll(sp))
                    CheckAxis(axis);

                // Only the first station places the spindle. With no station the method returns
                // here, which skips the spindle, holder, table path, home positions and the
                // AddMessage call.
                var station = head.Stations.FirstOrDefault();

                if (station == null) return;

                // Example: with ToolPosition.Z = 500, _unit = 1 and a BT40 holder, the Z
                // translation is 500 - 68.2 = 431.8. The holder length is subtracted after scaling
                // and is not multiplied by _unit.
                toolHolderLengths.TryGetValue(machine.ToolHolder, out var len);
                var sp1 = new gdml.Nodes.V02_00.RotationAxis
                {
                    NodeName = "KND_N_Machine_Spindle_Rotation",
                    UseSpindle = true,
                    UseLimits = false,
                    Transformation = new gdml.Nodes.V01_00.Transformation
                    {
                        Translation = new gdml.Nodes.V01_00.Translation(
                            new SVector3(station.ToolPosition.X * _unit, station.ToolPosition.Y * _unit,
                                station.ToolPosition.Z * _unit - len))
                    },
                    MaxRPM = machine.SpindleMaximumRPM,
                };
                sp0.Children.Add(sp1);
                // sp0 follows the deepest node of the spindle chain, so each new node nests in the
                // one before: rotation axis, then an unnamed group, then the holder adapter.
                sp0 = sp1;

                var sp2 = new gdml.Nodes.V01_00.Group();
                sp0.Children.Add(sp2);
                sp0 = sp2;

                // CreateController and CreateProject search for this holder adapter by type or
                // name. CreateProject walks up from it to the spindle rotation axis, so it has to
                // stay below that axis.
                var hn = new gdml.Nodes.V01_00.HolderAdapter() {NodeName = "KND_N_Holder"};
                sp0.Children.Add(hn);

                // Same pattern as the head: the table axes go under the table path, and the
                // returned node carries the fixture.
                var tp0 = AddAxes(tp, table.Axes, table.Solids, configuration.CollisionData);
                foreach (var axis in gdml.Visitors.Find<gdml.Nodes.V01_00._Axis>.FindAll(tp))
                    CheckAxis(axis);

                var tp1 = new gdml.Nodes.V01_00.Group()
                    {NodeName = "KND_N_Fixture"}; //=====>>> Fixture (Group)
                tp0.Children.Add(tp1);

                // The fixture and workpiece adapters share this unnamed group, so the workpiece
                // adapter's grandparent is KND_N_Fixture. CreateController reaches that group
                // through Parent.Parent.
                var tp2 = new gdml.Nodes.V01_00.Group();
                tp1.Children.Add(tp2);

                var fx = new gdml.Nodes.V01_00.FixtureAdapter() {NodeName = "KND_N_Fixture_Adapter"};
                tp2.Children.Add(fx);

                var wp = new gdml.Nodes.V01_00.WorkpieceAdapter() {NodeName = "KND_N_Workpiece"};
                tp2.Children.Add(wp);

                // Each non-zero home coordinate goes to the matching travel axis. The spindle path
                // is searched first, where both the current and the saved value are set; if it has
                // no such axis, the table path is searched and only its design value is set.
                // Example: home X = 250 with _unit = 1 and the X travel only in the table path
                // gives DesignValue 250. A zero coordinate, or an axis in neither path, changes
                // nothing.
                var find = new gdml.Visitors.Find<gdml.Nodes.V01_00.LinearAxis>();
                if (!BS.IsZero(head.HomePosition.X))
                {
                    if (find.Apply(sp, "KND_M_Travel", "KND_N_X_Travel"))
                        find.FoundNode.AxisValue = find.FoundNode.SavedValue = head.HomePosition.X * _unit;
                    else if (find.Apply(tp, "KND_M_Travel", "KND_N_X_Travel"))
                        find.FoundNode.DesignValue = head.HomePosition.X * _unit;
                }

                if (!BS.IsZero(head.HomePosition.Y))
                {
                    if (find.Apply(sp, "KND_M_Travel", "KND_N_Y_Travel"))
                        find.FoundNode.AxisValue = find.FoundNode.SavedValue = head.HomePosition.Y * _unit;
                    else if (find.Apply(tp, "KND_M_Travel", "KND_N_Y_Travel"))
                        find.FoundNode.DesignValue = head.HomePosition.Y * _unit;
                }

                if (!BS.IsZero(head.HomePosition.Z))
                {
                    if (find.Apply(sp, "KND_M_Travel", "KND_N_Z_Travel"))
                        find.FoundNode.AxisValue = find.FoundNode.SavedValue = head.HomePosition.Z * _unit;
                    else if (find.Apply(tp, "KND_M_Travel", "KND_N_Z_Travel"))
                        find.FoundNode.DesignValue = head.HomePosition.Z * _unit;
                }

                _dlg.AddMessage();
            }

            /// <summary>
            /// Builds the controller document that refers to the machine document. It reads
            /// _dlg.gdmlMachine, so CreateMachine must have run first.
            /// </summary>
            public void CreateController(EmsReader.MillMachineSetup machineSetup)
            {
                _dlg.gdmlController = new gdml.Nodes.V02_00.GDML
                {
                    Content = new gdml.Nodes.V02_00.Content
                    {
                        GdmlInfo = new gdml.Nodes.V02_00.GdmlInfo
                        {
                            DocumentInfo = new gdml.Nodes.V02_00.DocumentInfo
                            {
                                FileId = Guid.NewGuid().ToString(),
                                KeyNode = "KND_S_Document",
                                Application = new gdml.Nodes.V02_00.Application
                                {
                                    Name = Resources.AppName,
                                    Version = Build.version.ToString(),
                                },
                                Title = _dlg.MachineName,
                                Summary = "From EMS file: " + System.IO.Path.GetFileName(_dlg.EMSFile),
                                Copyright = Settings.Default.Copyright,
                                Created = DateTime.Now,
                                CreatedBy = new gdml.Nodes.V02_00.CreatedBy
                                    { Name = Settings.Default.Editor, Organization = Settings.Default.Organization }
                            },
                            ControllerInfo = new gdml.Nodes.V02_00.ControllerInfo(),
                        },
                        KeyNode = new gdml.Nodes.V02_00.ControllerDefinition
                        {
                            Name = _dlg.ControllerName,
                            MachineData = new gdml.Nodes.V01_00.CtrlMachineData
                            {
                                ComponentMap = new gdml.Nodes.V01_00.ComponentMap(),
                                CoordinateSystems = new gdml.Nodes.V02_00.CoordinateSystems(),
                            },
                            ChannelData = new gdml.Nodes.V01_00.ChannelData(),
                        }
                    }
                };
                var info = _dlg.gdmlController.Content.GdmlInfo;
                // These values point the controller at the machine reference and at the
                // configuration name used in CreateMachine and CreateProject.
                info["MACHINE"] = _dlg.MachineName + "_Machine";
                info["CONFIGURATION"] = "CFG_Default";

                var ctr = _dlg.gdmlController.Content.KeyNode as gdml.Nodes.V02_00.ControllerDefinition;
                if (ctr == null)
                    return;

                // fixture is looked up as the WorkpieceAdapter named KND_N_Workpiece, and adaptor
                // as the HolderAdapter named KND_N_Holder.
                var adaptor = FindAdapter<gdml.Nodes.V01_00.HolderAdapter>(ctr, "KND_N_Holder");
                var fixture = FindAdapter<gdml.Nodes.V01_00.WorkpieceAdapter>(ctr, "KND_N_Workpiece");
                var holder = FindAdapter<gdml.Nodes.V01_00.FixtureAdapter>(ctr, "KND_N_Fixture_Adapter");

                FindAxes(ctr);
                FindSpindles(ctr);
                FindMagazines(ctr);

                if (fixture != null)
                {
                    // In the tree from CreateMachine the workpiece adapter sits in an unnamed
                    // group inside KND_N_Fixture, so Parent.Parent names the fixture group as the
                    // coordinate system node.
                    ctr.MachineData.CoordinateSystems.Systems.Add(new gdml.Nodes.V02_00.CoordinateSystem
                    {
                        CoordinateSystemName = "KND_N_Fixture",
                        NodeName = fixture.Parent.Parent.FullNodeName
                    });
                }

                // A channel and its kinematics are made only when both the holder and the
                // workpiece adapter were found. Otherwise the controller has no channel, carrier
                // or coordinate mapping.
                if (adaptor != null && fixture != null)
                {
                    var channel = new gdml.Nodes.V01_00.Channel
                    {
                        InitialKinematics = new gdml.Nodes.V01_00.Standard() { Name = "KND_N_Kinematics" }
                    };
                    var elem = new gdml.Nodes.V01_00.KinematicsDefinition
                    {
                        Name = "KND_N_Kinematics",
                        AdditionalSettings = new gdml.Nodes.V01_00.AdditionalSettings()
                    };
                    // The automatic kinematic chain runs from the fixture group to the holder
                    // adapter, and the start and end references repeat those two nodes.
                    elem.Elements.Add(new gdml.Nodes.V01_00.Automatic()
                    {
                        StartNodeName = fixture.Parent.Parent.FullNodeName, EndNodeName = adaptor.FullNodeName
                    });
                    elem.AdditionalSettings.KinematicsStartReference = new gdml.Nodes.V02_00.KinematicsStartReference
                    {
                        NodeName = fixture.Parent.Parent.FullNodeName
                    };
                    elem.AdditionalSettings.KinematicsEndReference = new gdml.Nodes.V02_00.KinematicsEndReference
                    {
                        NodeName = adaptor.FullNodeName
                    };
                    channel.KinematicsDefinitions.Add(elem);
                    ctr.ChannelData.Channels.Add(channel);

                    var agg = new gdml.Nodes.V02_00.WorkpieceCarrier()
                        {ComponentName = "MFW_CLASS", NodeName = "CA1_Carrier"};
                    ctr.MachineData.ComponentMap.Components.Add(agg);

                    // Rotation axes are mapped to X, Y and Z in the order the search returns them.
                    // Example: if the component map yields rotary axes A and C besides the
                    // spindle, A maps to X and C to Y. A fourth rotary axis would get no mapping.
                    var names = new[] {"X", "Y", "Z"};
                    var i = 0;
                    var findRotaryAxis = new gdml.Visitors.Find<gdml.Nodes.V01_00.CtrlAxis>();
                    var findNode = new gdml.Visitors.FindByName();
                    if (findRotaryAxis.Apply(ctr.MachineData.ComponentMap, true))
                    {
                        foreach (var ctrlAxis in findRotaryAxis.FoundNodes)
                        {
                            // Each controller axis is matched by node name in the machine
                            // document, and only nodes that are rotation axes there are mapped.
                            // The i < 3 check keeps the index within the three names.
                            if (findNode.Apply(_dlg.gdmlMachine, ctrlAxis.NodeName, true, false, false) &&
                                findNode.FoundNode is gdml.Nodes.V01_00.RotationAxis && i < 3)
                            {
                                // The spindle rotation axis is skipped before i is increased, so
                                // it does not use up one of the three names.
                                if (ctrlAxis.ComponentName != "KND_N_Machine_Spindle_Rotation")
                                {
                                    elem.AdditionalSettings.CoordinateMapping.Add(
                                        new gdml.Nodes.V02_00.CoordinateMapping
                                        {
                                            ComponentName = ctrlAxis.ComponentName, CoordinateName = names[i++]
                                        });
                                }
                            }
                        }
                    }
                }

                _dlg.AddMessage();
            }

            /// <summary>
            /// Builds the project XML and adds custom data to its active machine setup. It reads
            /// _dlg.gdmlMachine, so CreateMachine has to run first.
            /// </summary>
            public void CreateProject(EmsReader.MillMachineSetup machineSetup)
            {
                var project = machineSetup.Project;
                // The machine guid is the same MachineName + "_Machine" string that
                // CreateController writes into its info. The machine type carries the CFG_Default
                // configuration name.
                _dlg.xmlProject = new System.Xml.Linq.XElement(NSP + "ALDATOProjectData",
                    new System.Xml.Linq.XAttribute("version", "2019.1.40"),
                    new System.Xml.Linq.XAttribute("name", _dlg.ProjectName),
                    new System.Xml.Linq.XAttribute("guid", Guid.NewGuid()),
                    new System.Xml.Linq.XElement(NSP + "MachineSetups",
                        new System.Xml.Linq.XElement(NSP + "MachineSetup",
                            new System.Xml.Linq.XElement(NSP + "Machine",
                                new System.Xml.Linq.XAttribute("name", _dlg.MachineName),
                                new System.Xml.Linq.XAttribute("guid", _dlg.MachineName + "_Machine"),
                                new System.Xml.Linq.XAttribute("type", "CFG_Default")),
                            new System.Xml.Linq.XElement(NSP + "Controller",
                                new System.Xml.Linq.XAttribute("name", _dlg.ControllerName),
                                new System.Xml.Linq.XAttribute("guid", _dlg.ControllerName + "_Machine")))),
                    new System.Xml.Linq.XElement(NSP + "ActiveMachineSetup",
                        new System.Xml.Linq.XAttribute("guid", "<GUID>")));

                // The custom data starts with a single NC output before the milling settings and
                // component map are added.
                var data = new EspritTNGCustomDataIO.Classes.Data(EspritTNGCustomDataIO.CustomData.CurrentVersion);
                data.NCOutputs.Add(new EspritTNGCustomDataIO.Classes.NCOutput());

                AddMillingCustomSettings(data, _dlg.gdmlMachine);
                AddMillingComponentMap(data);

                // Each project mode is converted from the EMS enum to the matching custom data
                // enum by MapEnum.
                data.WorkOffsetTransformation.RTCPCoordinateMode =
                    MapEnum<EmsReader.ERtcpCoordinateMode, EspritTNGCustomDataIO.Enums.EspRTCPCoordinateMode>(project
                        .RtcpCoordinateMode);
                data.NCOffset.SimulationMode =
                    MapEnum<EmsReader.ENcOffsetSimulation, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType>(project
                        .NcOffsetSimulation);
                data.AxialFeedrate.AxialFeedrateMode =
                    MapEnum<EmsReader.EAxialFeedrateMode, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode>(project
                        .AxialFeedrateMode);
                data.NCCode.CoordinateMode =
                    MapEnum<EmsReader.ENcOutputCoordinateMode, EspritTNGCustomDataIO.Enums.EspCoordinateMode>(project
                        .NcOutputCoordinateMode);

                // The turret is built only when a holder adapter is found in the machine document.
                // Otherwise the custom data has no turret.
                var find = new gdml.Visitors.Find<gdml.Nodes.V01_00.HolderAdapter>();
                if (find.Apply(_dlg.gdmlMachine, true))
                {
                    var def = find.FoundNode.FullNodeName;
                    var spindle = (gdml.Nodes.__Node) find.FoundNode;
                    // Walks up from the holder to the spindle rotation axis, which CreateMachine
                    // marks with UseSpindle. The loop expects that ancestor to exist.
                    while (!((spindle is gdml.Nodes.V02_00.RotationAxis) &&
                             ((gdml.Nodes.V02_00.RotationAxis) spindle).UseSpindle))
                        spindle = spindle.Parent;
                    // One more step up reaches the node the spindle rotation axis was attached to,
                    // which is the end of the head axis chain. The turret is placed on that node.
                    spindle = spindle.Parent;

                    var turret = new EspritTNGCustomDataIO.Classes.Turret()
                        {Name = "SP1_Spindle", NodeName = spindle.FullNodeName, ToolNumberMatchesStationNumber = false};
                    // Every head station is added, not just the first one used to place the
                    // spindle. Each station points to the same holder adapter node and keeps its
                    // own number and automatic tool change flag.
                    foreach (var station in machineSetup.Machine.Assembly.Head.Stations)
                    {
                        var staNode = new EspritTNGCustomDataIO.Classes.Station()
                        {
                            Number = station.Number,
                            NodeName = def,
                            ToolChange = {Automatic = station.IsAutomaticToolChanger},
                        };
                        turret.Stations.Add(staNode);
                    }

                    data.Turrets.Add(turret);
                }

                // ActiveMachineSetup was created above, so the custom data element is appended
                // inside it.
                var cd = _dlg.xmlProject.Element(NSP + "ActiveMachineSetup");
                cd?.Add(data.GetElement());
                _dlg.AddMessage();
            }
        }
    }
}
