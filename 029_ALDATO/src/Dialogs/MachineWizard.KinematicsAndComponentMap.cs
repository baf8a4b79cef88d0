/*
 * Builds three parts of a controller definition from the wizard's collected machine data in
 * `_data`: the kinematics definitions on the channels, the component map that ties node names to
 * component names, and the machine coordinate systems. Milling machines get one channel, one
 * "Standard" kinematics and one coordinate system, while turning machines get one channel and one
 * coordinate system per turret plus one kinematics definition per spindle on each turret. The
 * pieces are linked only by matching strings: each kinematics static reference names a coordinate
 * system that `CreateMCS` creates ("CoordinateSystem1" or "CoordinateSystemTurret{Index}"), and
 * kinematics node names point at the nodes the component map registers. Each method writes into
 * the `ControllerDefinition` held as the document's key node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using GDML = gdml.Nodes.V02_00.GDML;
using ControllerDefinition = gdml.Nodes.V02_00.ControllerDefinition;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Aga.Controls.Tree.NodeControls;
using gdml;
using Infragistics.Win;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        /// <summary>
        /// Adds kinematics definitions to the controller's channel data and picks each channel's
        /// initial kinematics. Milling is tested explicitly, and every other machine type takes the
        /// per-turret branch.
        /// </summary>
        private void CreateKinematicsDefinitions(GDML gdml)
        {
            // This is a direct cast, unlike the pattern-matching guards in the other two methods.
            // When the controller has no channel data, nothing is added and no channel is created.
            var channelData = ((ControllerDefinition) gdml.Content.KeyNode).ChannelData;
            if (channelData is null)
                return;

            // Holds the name that `InitialKinematics` will point to, so the initial kinematics
            // always names a definition that this method has just added.
            string initialDefinitionName = null;
            if (_data.MachineType == MachineType.Milling)
            {
                var chan = new Channel();
                channelData.Channels.Add(chan);

                AxisInfo rotAx1 = null;
                AxisInfo rotAx2 = null;
                AxisInfo rotAx3 = null;

                // Table rotaries come before head rotaries, and that order decides which axis
                // receives which coordinate letter below. For example, one rotary table axis and
                // one rotary head axis make the table axis C and the head axis B.
                var rotAxes = _data.MillingAxes.Table.Where(ax => ax.Kind == AxisKind.Rotary)
                    .Concat(_data.MillingAxes.Head.Where(ax => ax.Kind == AxisKind.Rotary));

                // Zero to three rotary axes are accepted, and a fourth rotary axis throws
                // `ArgumentOutOfRangeException` before any definition is added. With zero rotaries
                // the definition still gets built, just without coordinate mappings.
                var axisCount = rotAxes.ToArray().Length;
                switch (axisCount)
                {
                    case 0:
                        break;
                    case 1:
                        rotAx1 = rotAxes.ToArray()[0];
                        break;
                    case 2:
                        rotAx1 = rotAxes.ToArray()[0];
                        rotAx2 = rotAxes.ToArray()[1];
                        break;
                    case 3:
                        rotAx1 = rotAxes.ToArray()[0];
                        rotAx2 = rotAxes.ToArray()[1];
                        rotAx3 = rotAxes.ToArray()[2];
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Assigning inside the initializer sets the definition name and the
                // initial-kinematics name to the same "Standard" string in one step.
                var std = new KinematicsDefinition() { Name = initialDefinitionName = "Standard" };
                chan.KinematicsDefinitions.Add(std);

                // This name has to match the single milling coordinate system that `CreateMCS`
                // adds.
                var sr = new StaticReference()
                {
                    CoordinateSystemName = "CoordinateSystem1"
                };
                std.Elements.Add(sr);
                // The automatic chain runs from the table setup group node to the holder adapter
                // node. The start and end references further down reuse exactly these two node
                // names.
                var autoNode = new Automatic()
                {
                    StartNodeName = _data.MillingAxes.TableSetupGroupNodeName,
                    EndNodeName = _data.MillingAxes.HolderAdapterNodeName
                };
                std.Elements.Add(autoNode);

                std.AdditionalSettings = new AdditionalSettings();

                // Rotary axes map to C, B and W in their order of discovery, and a null slot adds
                // no mapping. This means two rotaries produce only C and B.
                if (rotAx1 != null)
                    std.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping()
                    {
                        ComponentName = rotAx1.Name,
                        CoordinateName = "C"
                    });
                if (rotAx2 != null)
                    std.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping()
                    {
                        ComponentName = rotAx2.Name,
                        CoordinateName = "B"
                    });
                if (rotAx3 != null)
                    std.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping()
                    {
                        ComponentName = rotAx3.Name,
                        CoordinateName = "W"
                    });

                std.AdditionalSettings.KinematicsStartReference = new KinematicsStartReference()
                {
                    NodeName = _data.MillingAxes.TableSetupGroupNodeName
                };

                std.AdditionalSettings.KinematicsEndReference = new KinematicsEndReference()
                {
                    NodeName = _data.MillingAxes.HolderAdapterNodeName
                };

                // Points the channel's initial kinematics at the "Standard" definition by name.
                chan.InitialKinematics = new gdml.Nodes.V01_00.Standard()
                {
                    Name = initialDefinitionName
                };
            }
            else
            {
                // Each turret gets its own channel, so the number of channels equals the number of
                // turrets, and no turrets means no channels.
                foreach (var turret in _data.Turrets)
                {
                    var channel = new Channel();
                    channelData.Channels.Add(channel);

                    // This is reset for each turret so that every channel's initial kinematics
                    // names a definition from its own turret.
                    initialDefinitionName = null;

                    foreach (var spindle in _data.Spindles)
                    {
                        // One definition is built per spindle and turret pair. For example, a
                        // spindle named "MainSpindle" on a turret named "T1" gives
                        // "MainSpindle_onT1".
                        var definition = new KinematicsDefinition()
                            {Name = $"{spindle.SpindleName}_on{turret.Name}"};
                        channel.KinematicsDefinitions.Add(definition);

                        // This refers to the per-turret coordinate system that `CreateMCS` creates
                        // using the same turret index.
                        var sr = new StaticReference() {CoordinateSystemName = $"CoordinateSystemTurret{turret.Index}"};
                        definition.Elements.Add(sr);
                        var autoNode = new Automatic()
                        {
                            StartNodeName = spindle.SpindleAxis.AxisNodeName,
                            EndNodeName = turret.DiskNodeName
                        };

                        definition.Elements.Add(autoNode);

                        definition.AdditionalSettings = new AdditionalSettings();

                        definition.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping()
                        {
                            ComponentName = spindle.SpindleAxis.Name,
                            CoordinateName = "C"
                        });

                        // For a B-axis turret, the chain ends at the tool holder node instead of
                        // the disk node. The turret's B axis maps to B, and a component named
                        // "AxisB{Index}" maps to W.
                        if (turret.Type == TurretType.BAxis)
                        {
                            autoNode.EndNodeName = $"{turret.ToolHolderNodeName}";

                            definition.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping()
                            {
                                ComponentName = turret.DiskOrBAxis.Name,
                                CoordinateName = "B"
                            });
                            definition.AdditionalSettings.CoordinateMapping.Add(new CoordinateMapping()
                            {
                                ComponentName = $"AxisB{turret.Index}",
                                CoordinateName = "W"
                            });
                        }

                        definition.AdditionalSettings.KinematicsStartReference = new KinematicsStartReference()
                        {
                            NodeName = spindle.SpindleAxis.AxisNodeName
                        };

                        // This reads `autoNode.EndNodeName` after the B-axis override above, so
                        // the end reference follows the tool holder node for B-axis turrets.
                        // Moving this above the override would leave it at the disk node.
                        definition.AdditionalSettings.KinematicsEndReference = new KinematicsEndReference()
                        {
                            NodeName = autoNode.EndNodeName
                        };

                        // For the spindle with index 2, its Z axis is marked collision-only in
                        // this definition. If that spindle has no Z axis, no axis usage is added.
                        var zAxis = spindle.UsedAxes.Find(ai => ai.Axis.Type == AxisType.Z);
                        if (spindle.Index == 2 && zAxis != null)
                            definition.AdditionalSettings.AxisUsage.Add(new AxisUsage()
                            {
                                ComponentName = zAxis.Name,
                                UsageMode = UsageMode.CollisionOnly
                            });


                        // The first spindle's definition becomes the turret's initial kinematics.
                        // If `_data.Spindles` is empty, the name stays null.
                        if (initialDefinitionName is null)
                            initialDefinitionName = definition.Name;
                    }

                    channel.InitialKinematics = new gdml.Nodes.V01_00.Standard()
                    {
                        Name = initialDefinitionName
                    };
                }
            }
        }

        /// <summary>
        /// Rebuilds the controller's component map from the wizard data, registering axes,
        /// spindles, adapters and devices against their node names. The result is sorted, so the
        /// order of additions below does not reach the output. Any machine type other than milling
        /// or turning produces an empty map.
        /// </summary>
        private void CreateComponentMap(GDML gdml)
        {
            // Throws when the document, its content, or a controller-definition key node is
            // missing, before any data is touched.
            if (!(gdml?.Content?.KeyNode is ControllerDefinition cd))
                throw new InvalidOperationException();

            var componentList = new List<_Component>();

            if (_data.MachineType == MachineType.Milling)
            {
                var ma = _data.MillingAxes;

                foreach (var ax in ma.Head)
                {
                    var axLocal = ax;
                    componentList.Add(
                        new CtrlAxis()
                        {
                            NodeName = axLocal.AxisNodeName,
                            ComponentName = axLocal.Name
                        });
                }

                // The spindle's axis and the spindle itself are registered on the same node. The
                // sort below orders this pair by type name.
                componentList.Add(
                    new CtrlAxis()
                    {
                        NodeName = _data.MillingAxes.Spindle.NodeName,
                        ComponentName = ma.Spindle.SpindleAxis.Name
                    });
                componentList.Add(
                    new Spindle()
                    {
                        NodeName = _data.MillingAxes.Spindle.NodeName,
                        ComponentName = ma.Spindle.SpindleName
                    });
                componentList.Add(
                    new CtrlAdapter()
                    {
                        NodeName = _data.MillingAxes.HolderAdapterNodeName,
                        ComponentName = "Toolholder1"
                    });
                foreach (var ax in ma.Table)
                {
                    var axLocal = ax;
                    componentList.Add(
                        new CtrlAxis()
                        {
                            NodeName = axLocal.AxisNodeName,
                            ComponentName = axLocal.Name
                        });
                }

                componentList.Add(
                    new CtrlAdapter()
                    {
                        NodeName = _data.MillingAxes.FixtureAdapterNodeName,
                        ComponentName = "Fixture1"
                    });
                componentList.Add(
                    new CtrlAdapter()
                    {
                        NodeName = _data.MillingAxes.WorkpieceAdapterNodeName,
                        ComponentName = "MachineCoordinateSys1"
                    });

                // The milling magazine and workpiece carrier use fixed node and component names
                // that do not depend on `_data`.
                componentList.Add(
                    new CtrlMagazine()
                    {
                        NodeName = "Magazine1",
                        ComponentName = "ATCMagazine1",
                        GenericAdapter = new GenericAdapter()
                    });

                componentList.Add(
                    new WorkpieceCarrier()
                    {
                        NodeName = "Workpiece1",
                        ComponentName = "Workpiece1"
                    });
            }

            if (_data.MachineType == MachineType.Turning)
            {
                foreach (var spindle in _data.Spindles)
                {
                    foreach (var axis in spindle.UsedAxes)
                    {
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = axis.AxisNodeName,
                                ComponentName = axis.Name
                            });
                    }

                    // Component names carry the spindle index, so spindle 2 gives
                    // "MachineCoordinateSys2", "Fixture2" and "Workpiece2".
                    componentList.Add(
                        new CtrlAdapter()
                        {
                            NodeName = $"{spindle.WorkpieceAdapterNodeName}",
                            ComponentName = $"MachineCoordinateSys{spindle.Index}",
                        });

                    componentList.Add(
                        new CtrlAdapter()
                        {
                            NodeName = $"{spindle.FixtureAdapterNodeName}",
                            ComponentName = $"Fixture{spindle.Index}",
                        });


                    // As with milling, the spindle axis and the spindle share the spindle axis
                    // node.
                    componentList.Add(
                        new CtrlAxis()
                        {
                            NodeName = spindle.SpindleAxis.AxisNodeName,
                            ComponentName = spindle.SpindleAxis.Name
                        });

                    componentList.Add(
                        new Spindle()
                        {
                            NodeName = spindle.SpindleAxis.AxisNodeName,
                            ComponentName = spindle.SpindleName
                        });

                    componentList.Add(
                        new WorkpieceCarrier()
                        {
                            NodeName = $"{spindle.NodeName}",
                            ComponentName = $"Workpiece{spindle.Index}"
                        });
                }

                // A turret contributes its used axes first, then either the B-axis components or
                // one disk axis plus one adapter per station.
                foreach (var turret in _data.Turrets)
                {
                    foreach (var axis in turret.UsedAxes)
                    {
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = axis.AxisNodeName,
                                ComponentName = axis.Name
                            });
                    }

                    if (turret.Type == TurretType.BAxis)
                    {
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = turret.BAxisNodeName,
                                ComponentName = turret.DiskOrBAxis.Name
                            });

                        // These node names are built only from the turret index. Turret 1 gives
                        // "ProjectileSpindle_Turret1", an adapter node
                        // "ProjectileSpindle_Turret1.Tool1" and a component "Projectile_Turret1".
                        var projectileSpindleName = $"ProjectileSpindle_Turret{turret.Index}";

                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = projectileSpindleName,
                                ComponentName = turret.ToolSpindle.SpindleAxis.Name
                            });

                        componentList.Add(
                            new Spindle()
                            {
                                NodeName = projectileSpindleName,
                                ComponentName = turret.ToolSpindle.SpindleName
                            });

                        var projectileName = $"Projectile_Turret{turret.Index}";
                        var adapterName = $"{projectileSpindleName}.Tool{turret.Index}";

                        componentList.Add(
                            new CtrlAdapter()
                            {
                                NodeName = adapterName,
                                ComponentName = projectileName
                            });
                    }
                    else
                    {
                        // Turret
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = turret.DiskNodeName,
                                ComponentName = turret.DiskOrBAxis.Name
                            });
                        // Adds one adapter per station, numbered from 1. A station count of zero
                        // or less adds no adapters.
                        for (var i = 0; i < turret.NumberOfStations; i++)
                        {
                            // Interpolation turns the doubled braces into the placeholders {0} and
                            // {1}, and `string.Format` then fills them in. For a disk node
                            // "Disk1", turret index 2 and i = 0, the result is "Disk1.Tool2_1",
                            // matching the component "Tool2_1".
                            var adapterName = string.Format($"{turret.DiskNodeName}.Tool{{0}}_{{1}}", turret.Index,
                                i + 1);

                            componentList.Add(
                                new CtrlAdapter()
                                {
                                    NodeName = adapterName,
                                    ComponentName = $"Tool{turret.Index}_{i + 1}"
                                });
                        }
                    }
                }

                // The tailstock is optional. When present, its axes and its adapter, under the
                // fixed name "ToolHolder3", are added.
                if (_data.TailstockInfo is TailstockInfo ti)
                {
                    foreach (var axis in ti.UsedAxes)
                    {
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = axis.AxisNodeName,
                                ComponentName = axis.Name
                            });
                    }

                    componentList.Add(
                        new CtrlAdapter()
                        {
                            NodeName = ti.FANodeName,
                            ComponentName = $"ToolHolder3"
                        });
                }

                // Each steady rest adds one adapter, named by its index as "ToolHolder_SR{Index}",
                // followed by its axes.
                foreach (var srInfo in _data.SteadyRests)
                {
                    componentList.Add(
                        new CtrlAdapter()
                        {
                            NodeName = srInfo.FANodeName,
                            ComponentName = $"ToolHolder_SR{srInfo.Index}"
                        });

                    foreach (var axis in srInfo.UsedAxes)
                    {
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = axis.AxisNodeName,
                                ComponentName = axis.Name
                            });
                    }
                }

                // The bar feeder is optional. When present, it adds its axes, the feed device, an
                // adapter and a fixture, all with fixed component names.
                if (_data.BarFeederInfo is BarFeederInfo bf)
                {
                    foreach (var axis in bf.UsedAxes)
                    {
                        componentList.Add(
                            new CtrlAxis()
                            {
                                NodeName = axis.AxisNodeName,
                                ComponentName = axis.Name
                            });
                    }

                    componentList.Add(
                        new BarFeedDevice()
                        {
                            NodeName = bf.BFNodeName,
                            ComponentName = "BarFeederDevice1"
                        });

                    componentList.Add(
                        new CtrlAdapter()
                        {
                            NodeName = bf.FANodeName,
                            ComponentName = "ToolHolder_BF"
                        });

                    componentList.Add(
                        new CtrlFixture()
                        {
                            NodeName = bf.FixtureNodeName,
                            ComponentName = "BarBearing"
                        });
                }

                // The part catcher is optional and adds a single final-workpiece container.
                if (_data.PartCatcherInfo is PartCatcherInfo pc)
                {
                    componentList.Add(
                        new FinalWorkpieceContainer()
                        {
                            NodeName = pc.PartCatcherNodeName,
                            ComponentName = "WorkpieceCatcher"
                        });
                }


                // Any turning machine with at least one B-axis turret gets exactly one magazine,
                // whatever the number of such turrets.
                if (_data.Turrets.Any(t =>
                {
                    return t.Type == TurretType.BAxis;
                }))
                {
                    componentList.Add(
                        new CtrlMagazine()
                        {
                            NodeName = "Magazine1",
                            ComponentName = "ATCMagazine1",
                            GenericAdapter = new GenericAdapter()
                        }
                    );
                }
            }

            // Sorts by node name, then by type name for components that share a node. This makes
            // the map's order independent of the branch and loop order above.
            componentList.Sort((a, b) =>
            {
                // Uses `string.CompareTo`, which is culture-sensitive, while the tie-break on type
                // names below is ordinal.
                var result = a.NodeName.CompareTo(b.NodeName);
                if (result == 0)
                    result = CompareComponentType(a, b);
                return result;
            });

            // Replaces any existing component map, so calling this again rebuilds the map instead
            // of appending to it.
            cd.MachineData.ComponentMap = new ComponentMap();
            foreach (var comp in componentList)
                cd.MachineData.ComponentMap.Components.Add(comp);
        }

        /// <summary>
        /// Orders components of one node by their type's name, so the order does not depend on
        /// the order they were added in.
        /// </summary>
        private static int CompareComponentType(_Component a, _Component b)
        {
            // Compares the simple runtime type names. On a shared spindle node, "CtrlAxis" sorts
            // before "Spindle".
            return string.CompareOrdinal(a.GetType().Name, b.GetType().Name);
        }

        /// <summary>
        /// Rebuilds the controller's coordinate systems, using the names that the kinematics static
        /// references refer to. The same guard as in `CreateComponentMap` throws when there is no
        /// controller definition.
        /// </summary>
        private void CreateMCS(GDML gdml)
        {
            if (!(gdml?.Content?.KeyNode is ControllerDefinition cd))
                throw new InvalidOperationException();

            // Always replaces the collection. A machine type other than milling or turning is left
            // with an empty one.
            cd.MachineData.CoordinateSystems = new CoordinateSystems();

            if (_data.MachineType == MachineType.Milling)
            {
                // A milling machine gets one system, "CoordinateSystem1", rooted at node
                // "MCSRoot".
                var cs = new CoordinateSystem()
                {
                    CoordinateSystemName = "CoordinateSystem1",
                    NodeName = "MCSRoot"
                };
                cs.IncludeNode = true;
                cd.MachineData.CoordinateSystems.Systems.Add(cs);
            }

            if (_data.MachineType == MachineType.Turning)
            {
                foreach (var turret in _data.Turrets)
                {
                    // Each turret gets one system whose name and node carry its index, so turret 2
                    // gives "CoordinateSystemTurret2" on node "MCSTurret2".
                    var cs = new CoordinateSystem()
                    {
                        CoordinateSystemName = $"CoordinateSystemTurret{turret.Index}",
                        NodeName = $"MCSTurret{turret.Index}"
                    };
                    cs.IncludeNode = true;
                    cd.MachineData.CoordinateSystems.Systems.Add(cs);
                }
            }
        }
    }
}
