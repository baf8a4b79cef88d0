/*
 * Builds, for a lathe read from an EMS file, the two documents that accompany the machine GDML: a
 * controller GDML and an XML project. CreateController fills _dlg.gdmlController with one channel
 * that holds a kinematics chain for each qualifying spindle and turret pair found in
 * _dlg.gdmlMachine. CreateProject fills _dlg.xmlProject with references to the machine and
 * controller files and with custom data for spindles, turrets and stations. Both methods look up
 * EMS spindle and turret names as KinematicType tags on groups of _dlg.gdmlMachine, so that
 * document must already exist with matching names. The project points at both files as MachineName
 * or ControllerName plus ".gdml".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using static System.String;
using ControllerDefinition = gdml.Nodes.V02_00.ControllerDefinition;
using GDML = gdml.Nodes.V02_00.GDML;
using Application = gdml.Nodes.V02_00.Application;

namespace ALDATO.Dialogs
{
    public partial class NewFromEMS : Form
    {
        #region embedded types

        public partial class Lathe : Common
        {
            #region methods

            /// <summary>
            /// Builds the controller GDML from the EMS lathe setup and the already built machine
            /// GDML. A spindle contributes only if its group, a fixture adapter and a rotation axis
            /// are all found. Each turret whose tool-change node is found then adds one kinematics
            /// definition for that spindle and turret pair.
            /// </summary>
            public void CreateController(EmsReader.LatheMachineSetup machineSetup)
            {
                // The document header gets a fresh GUID and the local creation time, so two runs
                // never produce the same FileId. The ControllerDefinition starts with an empty
                // component map, empty coordinate systems and no channels; the calls below fill
                // them.
                GDML gdml = new GDML
                {
                    Content = new Content
                    {
                        GdmlInfo = new GdmlInfo
                        {
                            DocumentInfo = new DocumentInfo
                            {
                                FileId = Guid.NewGuid().ToString(),
                                KeyNode = "ControllerDefinition",
                                Application = new Application
                                {
                                    Name = Properties.Resources.AppName,
                                    Version = Properties.Build.version.ToString()
                                },
                                Title = _dlg.MachineName,
                                Summary = "EMS file: " + Path.GetFileName(_dlg.EMSFile),
                                Copyright = Properties.Settings.Default.Copyright,
                                Created = DateTime.Now,
                                CreatedBy = new CreatedBy
                                {
                                    Name = Properties.Settings.Default.Editor,
                                    Organization = Properties.Settings.Default.Organization
                                }
                            },
                            ControllerInfo = new ControllerInfo()
                        },
                        KeyNode = new ControllerDefinition
                        {
                            Name = _dlg.ControllerName,
                            MachineData = new CtrlMachineData
                            {
                                ComponentMap = new ComponentMap(),
                                CoordinateSystems = new CoordinateSystems()
                            },
                            ChannelData = new ChannelData()
                        }
                    }
                };
                _dlg.gdmlController = gdml;
                var gdmlInfo = _dlg.gdmlController.Content.GdmlInfo;
                // The example machine path is MachineName + ".gdml". This is the same file name
                // CreateProject writes as the machine's Kinematics attribute, so the two outputs
                // agree.
                gdmlInfo[GdmlInfoNames.ExampleMachinePath] = _dlg.MachineName + ".gdml";
                gdmlInfo[GdmlInfoNames.MachineConfiguration] = Properties.Resources.KinematicsEditorRole;
                // KeyNode was set to a ControllerDefinition just above, so the cast only fails if
                // that construction changes; the method then stops without building any channel.
                var controllerDefinition = _dlg.gdmlController.Content.KeyNode as ControllerDefinition;
                if (controllerDefinition == null)
                    return;
                FindAdapters<HolderAdapter>(controllerDefinition);
                FindAdapters<WorkpieceAdapter>(controllerDefinition);
                FindAdapters<FixtureAdapter>(controllerDefinition);
                FindAxes(controllerDefinition);
                FindSpindles(controllerDefinition);
                FindMagazines(controllerDefinition);
                // These visitors are reused across both loops, and each Apply replaces the
                // previous result. spindleGroup and turretGroup are copied into locals before
                // findGroup is applied again, and each FoundNode must be read right after its own
                // Apply.
                gdml.Visitors.Find<Group> findGroup = new gdml.Visitors.Find<Group>();
                gdml.Visitors.Find<FixtureAdapter> findFixtureAdapter = new gdml.Visitors.Find<FixtureAdapter>();
                gdml.Visitors.Find<HolderAdapter> findHolderAdapter = new gdml.Visitors.Find<HolderAdapter>();
                gdml.Visitors.Find<gdml.Nodes.V01_00.RotationAxis> findRotationAxis = new gdml.Visitors.Find<gdml.Nodes.V01_00.RotationAxis>();
                gdml.Visitors.Find<LinearAxis> findLinearAxis = new gdml.Visitors.Find<LinearAxis>();
                // All kinematics definitions go into this single channel. After the loop,
                // InitialKinematics names the first definition added, or null if no spindle and
                // turret pair qualified.
                Channel channel = new Channel();
                controllerDefinition.ChannelData.Channels.Add(channel);
                // Stays true until the first spindle that has a fixture adapter and a rotation
                // axis has been handled. It is cleared whether or not any of its turrets produced
                // a definition.
                bool createCoordinateSystem = true;
                foreach (var spindle in machineSetup.Machine.Assembly.Spindles)
                {
                    // Spindles whose name is not a KinematicType tag in the machine GDML, or whose
                    // group lacks a fixture adapter or rotation axis, are skipped silently.
                    if (findGroup.Apply(_dlg.gdmlMachine, NodeTag.KinematicType, spindle.Name))
                    {
                        Group spindleGroup = findGroup.FoundNode;
                        if (findFixtureAdapter.Apply(spindleGroup, true))
                        {
                            FixtureAdapter fixtureAdapter = findFixtureAdapter.FoundNode;
                            if (findRotationAxis.Apply(spindleGroup))
                            {
                                if (createCoordinateSystem)
                                {
                                    // nameof yields the literal member name "LiveSpindle". The
                                    // coordinate system is therefore added only when a group
                                    // tagged "LiveSpindle" exists under the first qualifying
                                    // spindle, and it points at that group's full node name.
                                    if (findGroup.Apply(spindleGroup, NodeTag.KinematicType, nameof(machineSetup.Machine.Assembly.LiveSpindle)))
                                        controllerDefinition.MachineData.CoordinateSystems.Systems.Add(new CoordinateSystem
                                        {
                                            CoordinateSystemName = nameof(machineSetup.Machine.Assembly.LiveSpindle),
                                            NodeName = findGroup.FoundNode.FullNodeName
                                        });
                                }
                                foreach (var turret in machineSetup.Machine.Assembly.Turrets)
                                {
                                    if (!findGroup.Apply(_dlg.gdmlMachine, NodeTag.KinematicType, turret.Name))
                                        continue;

                                    var turretGroup = findGroup.FoundNode;

                                    // The end of the chain depends on the turret kind. An indexed
                                    // turret ends at its rotation axis found through the
                                    // ExecutionRole tag; any other turret ends at its holder
                                    // adapter. A turret where the needed node is missing gets no
                                    // definition for this spindle.
                                    var toolChangeAxisNodeName = "";
                                    if (IsIndexedTurret(turret))
                                    {
                                        if (!findRotationAxis.Apply(turretGroup, NodeTag.ExecutionRole, true))
                                            continue;

                                        toolChangeAxisNodeName = findRotationAxis.FoundNode.FullNodeName;
                                    }
                                    else
                                    {
                                        if (!findHolderAdapter.Apply(turretGroup, true))
                                            continue;

                                        toolChangeAxisNodeName = findHolderAdapter.FoundNode.FullNodeName;
                                    }

                                    // The definition is named after the spindle and the turret.
                                    // For example, spindle "S1" with turret "T1" gives "S1_T1".
                                    KinematicsDefinition spindleKinematicsDefinition = new KinematicsDefinition
                                    {
                                        Name = Format("{0}_{1}", spindle.Name, turret.Name)
                                    };
                                    channel.KinematicsDefinitions.Add(spindleKinematicsDefinition);

                                    // This runs only for spindles after the first qualifying one,
                                    // so the first spindle's kinematics never carries the external
                                    // usage of the spindle's linear (turned) axis. The component must already be in the component
                                    // map, which the adapter and axis discovery above fills, or
                                    // nothing is added.
                                    if (!createCoordinateSystem)
                                    {
                                        // Only the first axis of type TurnedAxis counts. It must
                                        // also exist as a LinearAxis tagged with its name under
                                        // the spindle group.
                                        var ax = System.Linq.Enumerable.FirstOrDefault(spindle.Axes, a => a.AxisType == EmsReader.EMachineAxis.TurnedAxis);
                                        if (ax != null)
                                        {
                                            if (findLinearAxis.Apply(spindleGroup, NodeTag.KinematicType, ax.Name))
                                            {
                                                var component = controllerDefinition.MachineData.ComponentMap.Components.FirstOrDefault(co => co.ComponentName == findLinearAxis.FoundNode.NodeName);
                                                if (component != null)
                                                {
                                                    if (spindleKinematicsDefinition.AdditionalSettings == null)
                                                        spindleKinematicsDefinition.AdditionalSettings = new AdditionalSettings();
                                                    spindleKinematicsDefinition.AdditionalSettings.AxisUsage.Add(new AxisUsage
                                                    {
                                                        ComponentName = component.ComponentName,
                                                        UsageMode = UsageMode.EXTERNAL
                                                    });
                                                }
                                            }
                                        }
                                    }

                                    // The chain starts at the fixture adapter's grandparent and
                                    // ends at the tool-change node, with both ends included. The
                                    // same two node names are written again below as the start and
                                    // end references.
                                    var automatic = new Automatic
                                    {
                                        StartNodeName = fixtureAdapter.Parent.Parent.FullNodeName,
                                        IncludeStartNode = true,
                                        EndNodeName = toolChangeAxisNodeName,
                                        IncludeEndNode = true
                                    };
                                    spindleKinematicsDefinition.Elements.Add(automatic);
                                    // AdditionalSettings may already exist from the axis-usage
                                    // block above, so it is created only when still null. This
                                    // keeps that axis usage.
                                    if (spindleKinematicsDefinition.AdditionalSettings == null)
                                        spindleKinematicsDefinition.AdditionalSettings = new AdditionalSettings();
                                    spindleKinematicsDefinition.AdditionalSettings.KinematicsStartReference = new KinematicsStartReference {NodeName = fixtureAdapter.Parent.Parent.FullNodeName};
                                    spindleKinematicsDefinition.AdditionalSettings.KinematicsEndReference = new KinematicsEndReference {NodeName = toolChangeAxisNodeName};

                                    // coordinate mapping
                                    List<gdml.Nodes.V01_00.RotationAxis> rotationAxes = new List<gdml.Nodes.V01_00.RotationAxis>();
                                    // X and Y go to the first two rotation axes in this order.
                                    // Turret axes whose node name equals the B or C turret role
                                    // come first, then the spindle's rotation axes in reverse of
                                    // their found order. For example, a turret with only a B axis
                                    // and a spindle with axes A1 then A2 gives X = B and Y = A2.
                                    if (findRotationAxis.Apply(turretGroup, true))
                                    {
                                        rotationAxes.AddRange(findRotationAxis.FoundNodes.Where(n => n.NodeName == KinematicsEditor.Lathe.BTurret.Keys.Role.Value || n.NodeName == KinematicsEditor.Lathe.CTurret.Keys.Role.Value));
                                    }
                                    if (findRotationAxis.Apply(spindleGroup, true))
                                    {
                                        rotationAxes.AddRange(findRotationAxis.FoundNodes.Reverse());
                                    }
                                    // With one collected axis only X is mapped, and with none
                                    // neither is. Axes beyond the second are ignored.
                                    if (rotationAxes.Count > 0)
                                        spindleKinematicsDefinition.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping
                                        {
                                            ComponentName = rotationAxes[0].NodeName,
                                            CoordinateName = nameof(NcData.Axes.X)
                                        });
                                    if (rotationAxes.Count > 1)
                                        spindleKinematicsDefinition.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping
                                        {
                                            ComponentName = rotationAxes[1].NodeName,
                                            CoordinateName = nameof(NcData.Axes.Y)
                                        });
                                    // The list is reused for the C1 mapping, which takes only the
                                    // turret axis carrying the C turret role, if one is found.
                                    rotationAxes.Clear();
                                    if (findRotationAxis.Apply(turretGroup, true))
                                    {
                                        rotationAxes.AddRange(findRotationAxis.FoundNodes.Where(n => n.NodeName == KinematicsEditor.Lathe.CTurret.Keys.Role.Value));
                                    }
                                    if (rotationAxes.Count > 0)
                                        spindleKinematicsDefinition.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping
                                        {
                                            ComponentName = rotationAxes[0].NodeName,
                                            CoordinateName = nameof(NcData.Axes.C1)
                                        });
                                }
                                // Set after the turret loop even when no turret qualified. Later
                                // spindles therefore never add the LiveSpindle coordinate system,
                                // but they do get the external axis usage.
                                createCoordinateSystem = false;
                            }
                        }
                    }
                }
                // initial kinematics
                channel.InitialKinematics = new gdml.Nodes.V01_00.Standard { Name = channel.KinematicsDefinitions.FirstOrDefault()?.Name };
                _dlg.AddMessage(null);
            }

            /// <summary>
            /// Builds the project XML and embeds the custom controller data serialized from an
            /// EspritTNGCustomDataIO Data object. This method does not depend on CreateController
            /// having run; it reads only the EMS setup, the dialog names and _dlg.gdmlMachine.
            /// </summary>
            public void CreateProject(EmsReader.LatheMachineSetup machineSetup)
            {
                var project = machineSetup.Project;
                // The root carries a new random GUID as its Machine attribute on every call. The
                // nested Machine and Controller elements refer to the GDML files by name plus
                // ".gdml", matching the example machine path set in CreateController.
                _dlg.xmlProject = new XElement(NSP + "CustomProjectData",
                    new XAttribute("xmlns", "http://dp-technology.com/sim/2012/2/ESPTND.xsd"),
                    new XAttribute("ProjectName", _dlg.ProjectName),
                    new XAttribute("Machine", Guid.NewGuid()),
                    new XElement(NSP + "MachineData",
                                new XElement(NSP + "Machine",
                                    new XElement(NSP + "Machine",
                                        new XAttribute("Name", _dlg.MachineName),
                                        new XAttribute("Kinematics", _dlg.MachineName + ".gdml"),
                                        new XAttribute("Active", Properties.Resources.KinematicsEditorRole)),
                                    new XElement(NSP + "Controller",
                                        new XAttribute("Name", _dlg.ControllerName),
                                        new XAttribute("Kinematics", _dlg.ControllerName + ".gdml")))),
                    new XElement(NSP + "CustomControllerData",
                        new XAttribute("ControllerType", ALDATO.Properties.Resources.MillTurn)));
                // The data object starts at the library's current version with exactly one NC
                // output. The turning-specific settings are then filled from the EMS setup and the
                // machine GDML.
                EspritTNGCustomDataIO.Classes.Data data = new EspritTNGCustomDataIO.Classes.Data(EspritTNGCustomDataIO.CustomData.CurrentVersion);
                data.NCOutputs.Add(new EspritTNGCustomDataIO.Classes.NCOutput());
                AddTurningCustomSettings(machineSetup, data, _dlg.gdmlMachine);
                foreach (var spindle in machineSetup.Machine.Assembly.Spindles)
                {
                    // Each spindle is mapped by the path "::Machine::" plus its EMS name. For
                    // example, spindle "S1" becomes "::Machine::S1".
                    data.ComponentMap.Add(new EspritTNGCustomDataIO.Classes.ComponentNode { Type = KinematicsEditor.Lathe.Spindle.Key.Value, NodeName = Format("::Machine::{0}", spindle.Name) });
                }
                // Only the first turret is entered in the component map. First() throws
                // InvalidOperationException when the setup has no turrets, so a lathe without a
                // turret fails here.
                data.ComponentMap.Add(new EspritTNGCustomDataIO.Classes.ComponentNode { Type = KinematicsEditor.Lathe.Turret.Key.Value, NodeName = Format("::Machine::{0}", machineSetup.Machine.Assembly.Turrets.First().Name) });
                // The four EMS project modes are each converted to the matching custom-data enum
                // by MapEnum.
                data.WorkOffsetTransformation.RTCPCoordinateMode = MapEnum<EmsReader.ERtcpCoordinateMode, EspritTNGCustomDataIO.Enums.EspRTCPCoordinateMode>(project.RtcpCoordinateMode);
                data.NCOffset.SimulationMode = MapEnum<EmsReader.ENcOffsetSimulation, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType>(project.NcOffsetSimulation);
                data.AxialFeedrate.AxialFeedrateMode = MapEnum<EmsReader.EAxialFeedrateMode, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode>(project.AxialFeedrateMode);
                data.NCCode.CoordinateMode = MapEnum<EmsReader.ENcOutputCoordinateMode, EspritTNGCustomDataIO.Enums.EspCoordinateMode>(project.NcOutputCoordinateMode);
                // These visitors search for V02_00 rotation axes, while CreateController searches
                // for V01_00 ones.
                gdml.Visitors.Find<HolderAdapter> findHolderAdapter = new gdml.Visitors.Find<HolderAdapter>();
                gdml.Visitors.Find<gdml.Nodes.V02_00.RotationAxis> findRotationAxis = new gdml.Visitors.Find<gdml.Nodes.V02_00.RotationAxis>();
                gdml.Visitors.Find<Group> findGroup = new gdml.Visitors.Find<Group>();
                foreach (var turret in machineSetup.Machine.Assembly.Turrets)
                {
                    // The turret kind decides how station tool-change axes are filled below.
                    bool indexedTurret = IsIndexedTurret(turret);

                    string nodeName = Format("::Machine::{0}", turret.Name);
                    // Here the turret group is searched by the bare turret name, as the
                    // controller build does.
                    if (findGroup.Apply(_dlg.gdmlMachine, NodeTag.KinematicType, turret.Name))
                    {
                        Group turretGroup = findGroup.FoundNode;
                        // A turret is added to the custom data only if its group and a holder
                        // adapter beneath it are both found; otherwise it is left out without any
                        // message.
                        if (findHolderAdapter.Apply(turretGroup))
                        {
                            // Drops the last ':'-separated segment of the holder adapter's full
                            // name. For example, "::Machine::T1::Holder" splits into seven items,
                            // and joining the first six gives "::Machine::T1:". With turret number
                            // 1, station 3 then gets "::Machine::T1::1:3".
                            var pathItems = findHolderAdapter.FoundNode.FullNodeName.Split(':');
                            string path = Join(":", pathItems.Take(pathItems.Length - 1));
                            var turretInfo = new EspritTNGCustomDataIO.Classes.Turret
                            {
                                Name = turret.Name,
                                NodeName = nodeName,
                                ToolNumberMatchesStationNumber = false
                            };
                            // Every EMS station of the turret becomes one station entry, numbered
                            // as in the EMS data, with its automatic tool-change flag copied.
                            foreach (var station in turret.Stations)
                            {
                                var stationInfo = new EspritTNGCustomDataIO.Classes.Station
                                {
                                    Number = station.Number,
                                    NodeName = Format("{0}:{1}:{2}", path, turret.Number, station.Number),
                                    ToolChange =
                                    {
                                        Automatic = station.IsAutomaticToolChanger
                                    }
                                };
                                turretInfo.Stations.Add(stationInfo);
                                stationInfo.ToolChange.Automatic = station.IsAutomaticToolChanger;
                                // An indexed turret gets one fixed, non-solvable tool-change axis:
                                // the ExecutionRole rotation axis at the station's
                                // ToolChangeAngle1. If no such axis is found, the station has no
                                // tool-change axis.
                                if (indexedTurret)
                                {
                                    if (findRotationAxis.Apply(turretGroup, NodeTag.ExecutionRole, true))
                                        stationInfo.ToolChange.ToolChangeAxes.Add(new EspritTNGCustomDataIO.Classes.ToolChangeAxis { NodeName = findRotationAxis.FoundNode.FullNodeName, Position = station.ToolChangeAngle1, Solvable = false });
                                }
                                else
                                {
                                    // Any other turret lists every rotation axis found under its
                                    // group, each at position 0 and solvable, so the axis
                                    // positions are left to be solved rather than given.
                                    if (findRotationAxis.Apply(turretGroup, true))
                                    {
                                        foreach (var axis in findRotationAxis.FoundNodes)
                                        {
                                            stationInfo.ToolChange.ToolChangeAxes.Add(new EspritTNGCustomDataIO.Classes.ToolChangeAxis { NodeName = axis.FullNodeName, Position = 0, Solvable = true });
                                        }
                                    }
                                }
                            }

                            data.Turrets.Add(turretInfo);
                        }
                    }
                }

                // The serialized data is appended inside the CustomControllerData element created
                // above, so it ends up under the project root.
                _dlg.xmlProject.Element(NSP + "CustomControllerData")?.Add(data.GetElement());
                _dlg.AddMessage(null);
            }

            #endregion
        }

        #endregion
    }
}
