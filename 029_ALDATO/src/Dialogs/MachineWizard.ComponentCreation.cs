/*
 * Builds the machine's node tree for a machine wizard, with one branch each for the bar feeder,
 * steady rest, tailstock, spindles and turrets. Each builder attaches a group under the assembly
 * and nests the configured axes one inside another through AddAxesToGroup. It hangs adapters on
 * the deepest node and writes each new node's FullNodeName back onto its info object or onto the
 * shared _data. Spindle and turret builders then chain collision obstacle pairs from the machine
 * base through each axis's solids group, so AddAxesToGroup must run first to fill in
 * SolidsNodeName. CreateControllerDefinition assembles the controller definition document in a
 * fixed call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrateTor.SimNCApiBasics;
using gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using DPTechnology;
using ALDATO.Dialogs;
using ALDATO.PluginDefs;
using Group = gdml.Nodes.V01_00.Group;
using RotationAxis = gdml.Nodes.V02_00.RotationAxis;
using GDML = gdml.Nodes.V02_00.GDML;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        #region Methods

        /// <summary>
        /// Builds the bar feeder branch: a group, a solids group, the axis chain, then a connection
        /// adapter holding a bar fixture, with a workpiece adapter under that fixture. A null info
        /// skips the whole branch.
        /// </summary>
        private void CreateBarFeeder(Group groupAssembly,
            BarFeederInfo barFeederInfo)
        {
            if (barFeederInfo == null)
                return;

            // Create bar feeder group
            var groupBarFeeder = new Group { NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.GeneralStrings_Barfeeder) };
            groupAssembly.Children.Add(groupBarFeeder);
            // Recorded after the Add call, so the stored name is taken once the group is attached
            // under the assembly.
            barFeederInfo.BFNodeName = groupBarFeeder.FullNodeName;

            // Create solids group
            var groupBarFeederSolids = new Group { NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.Wizard_Solids) };
            groupBarFeeder.Children.Add(groupBarFeederSolids);

            // Create and add the axes
            var endOfAxesGroup = AddAxesToGroup(groupBarFeeder,
                barFeederInfo.UsedAxes);
            // Attached to the last axis returned by AddAxesToGroup, or to the bar feeder group
            // itself when no axes are used, so the fixture moves with every feeder axis.
            var fixtureAdapter = new FixtureAdapter
                                     {
                                            NodeName = Utils.LangSupport.GetString(
                                             LangResStrings.StringResId.GeneralStrings_Connection)
                                     };
            endOfAxesGroup.Children.Add(fixtureAdapter);
            barFeederInfo.FANodeName = fixtureAdapter.FullNodeName;
            // Bar
            var fixture = new Fixture()
                              {
                                  NodeName =
                                      Utils.LangSupport.GetString(LangResStrings.StringResId.GeneralStrings_Bar),
                                  ClampCheckType = ClampCheckType.NotReferenced
                              };
            fixtureAdapter.Fixtures.Add(fixture);
            barFeederInfo.FixtureNodeName = fixture.FullNodeName;
            
            // Add bar adapter from the bar feeder to the spindle
            var workpieceAdapter = new WorkpieceAdapter { NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.WorkpieceAdapterNode_) };
            fixture.Children.Add(workpieceAdapter);
            // The bar feeder's adapter is stored on the first entry of _data.Spindles, and
            // _data.Spindles must have at least one entry. CreateSpindle leaves out its own
            // workpiece adapter for the spindle with Index 1 while a bar feeder exists. If it
            // builds one for this same SpindleInfo, the name it records replaces this one.
            _data.Spindles[0].WorkpieceAdapterNodeName = workpieceAdapter.FullNodeName;
        }
        /// <summary>
        /// Builds a steady rest group, a solids group, the axis chain and an indexed fixture
        /// adapter at its end. Unlike the bar feeder and tailstock builders, it has no null guard,
        /// so a null steadyRestInfo throws on the first property read.
        /// </summary>
        private void CreateSteadyRest(Group groupAssembly,
            SteadyRestInfo steadyRestInfo)
        {
            // Create steady rest group
            var groupSteadyRest = new Group { NodeName = steadyRestInfo.SteadyRestName };
            groupAssembly.Children.Add(groupSteadyRest);

            // Create solids group
            var groupSteadyRestSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), steadyRestInfo.SteadyRestName) };
            groupSteadyRest.Children.Add(groupSteadyRestSolids);

            // Create and add the axes
            var endOfAxesGroup = AddAxesToGroup(groupSteadyRest,
                steadyRestInfo.UsedAxes);

            // Add fixture adapter to the steady rest
            var fixtureAdapter = new FixtureAdapter { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.SteadyRestStandardeNode_), steadyRestInfo.Index) };
            endOfAxesGroup.Children.Add(fixtureAdapter);
            steadyRestInfo.FANodeName = fixtureAdapter.FullNodeName;
        }

        /// <summary>
        /// Builds the tailstock branch the same way as the steady rest, but returns without change
        /// when tailstockInfo is null.
        /// </summary>
        private void CreateTailstock(Group groupAssembly,
            TailstockInfo tailstockInfo)
        {
            if (tailstockInfo == null)
                return;

            // Create tailstock group
            var groupTailstock = new Group { NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.GeneralStrings_Tailstock) };
            groupAssembly.Children.Add(groupTailstock);

            // Create solids group
            var groupTailstockSolids = new Group { NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.Wizard_Solids) };
            groupTailstock.Children.Add(groupTailstockSolids);

            // Create and add the axes
            var endOfAxesGroup = AddAxesToGroup(groupTailstock,
                tailstockInfo.UsedAxes);

            // Add fixture adapter to the tailstock
            var fixtureAdapter = new FixtureAdapter
                                     {
                                         NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.GeneralStrings_Fixture),
                                         Transformation = new Transformation(SVector3.X_AXIS_POS, 180)
                                     };
            endOfAxesGroup.Children.Add(fixtureAdapter);
            tailstockInfo.FANodeName = fixtureAdapter.FullNodeName;
        }

        /// <summary>
        /// Builds one spindle: a group, a solids group, the used linear or rotary axes, then the
        /// spindle rotation axis with its solids group, an optional workpiece adapter and a chuck
        /// fixture adapter. The obstacle chain runs from the machine base through each used axis's
        /// solids group.
        /// </summary>
        private void CreateSpindle(Configuration configuration, _Parent groupAssembly,
            __Node groupMachineBase, SpindleInfo spindleInfo)
        {
            // Create spindle group
            var groupSpindle = new Group { NodeName = spindleInfo.SpindleName };
            groupAssembly.Children.Add(groupSpindle);
            spindleInfo.NodeName = groupSpindle.FullNodeName;

            // Create solids group
            var groupSpindleSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), spindleInfo.SpindleName) };
            groupSpindle.Children.Add(groupSpindleSolids);

            // Create and add the axes
            var endOfAxesGroup = AddAxesToGroup(groupSpindle,
                spindleInfo.UsedAxes);

            // Add obstacles
            string endNodeName = AddObstacles(groupMachineBase.FullNodeName,
                configuration.CollisionData,
                spindleInfo.UsedAxes);

            // Create and add the rotation axis
            var rotationAxis = new RotationAxis { NodeName = spindleInfo.SpindleAxis.Name };
            // SetAxisValues sets the direction from the axis type, and SetSpindleValues then
            // overwrites AxisDirection with the signed Z direction. Swapping these two calls would
            // leave the type-based direction in place.
            SetAxisValues(spindleInfo.SpindleAxis, rotationAxis);
            SetSpindleValues(spindleInfo, rotationAxis);
            rotationAxis.NodeName = spindleInfo.SpindleAxis.Name;
            endOfAxesGroup.Children.Add(rotationAxis);
            spindleInfo.SpindleAxis.AxisNodeName = rotationAxis.FullNodeName;

            // Create spindle solids group
            var groupSpindleRotationAxisSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), spindleInfo.SpindleAxis.Name) };
            rotationAxis.Children.Add(groupSpindleRotationAxisSolids);

            //Check if is a spindle with workpiece adapter (uncheck second spindle and check bar feeder)
            if (spindleInfo.Index != 1 || _data.BarFeederInfo == null)
            {
                // Add workpiece adapter to the spindle
                var workpieceAdapter = new WorkpieceAdapter { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WorkpieceAdapterNode_More), spindleInfo.Index) };

                rotationAxis.Children.Add(workpieceAdapter);
                spindleInfo.WorkpieceAdapterNodeName = workpieceAdapter.FullNodeName;

                // Spindle 2 faces spindle 1, so its adapters are turned 180° about +X.
                if (spindleInfo.Index == 2)
                    workpieceAdapter.Transformation = new Transformation(SVector3.X_AXIS_POS, 180);
            }

            // Add fixture adapter to the spindle (chuck)
            var fixtureAdapter = new FixtureAdapter { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.FixtureAdapterNode_), spindleInfo.Index) };
            rotationAxis.Children.Add(fixtureAdapter);
            spindleInfo.FixtureAdapterNodeName = fixtureAdapter.FullNodeName;

            if (spindleInfo.Index == 2)
                fixtureAdapter.Transformation = new Transformation(SVector3.X_AXIS_POS, 180);
        }

        /// <summary>
        /// Builds a turret group, solids group and axis chain, and adds the axis obstacle chain. It
        /// then hands off to the B-axis or indexable builder, passing the last axis node and the
        /// last obstacle node name so the turret head continues both chains.
        /// </summary>
        private void CreateTurret(Configuration configuration, _Parent groupAssembly,
            __Node groupMachineBase, TurretInfo turretInfo)
        {
            // Create turret group
            var groupTurret = new Group { NodeName = turretInfo.Name };
            groupAssembly.Children.Add(groupTurret);
            turretInfo.TurretNodeName = groupTurret.FullNodeName;

            // Create turret solids group
            var groupTurretSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), turretInfo.Name) };
            groupTurret.Children.Add(groupTurretSolids);

            // Create and add the axes
            var endOfAxesGroup = AddAxesToGroup(groupTurret,
                turretInfo.UsedAxes);

            // Add obstacles
            string endNodeName = AddObstacles(groupMachineBase.FullNodeName,
                configuration.CollisionData,
                turretInfo.UsedAxes);
            // Every type other than Indexable is built as a B-axis turret.
            switch (turretInfo.Type)
            {
                case MachineWizard.TurretType.Indexable:
                    CreateIndexableTurret(configuration, turretInfo, endOfAxesGroup, endNodeName);
                    return;
                default:
                    CreateBAxisTurret(configuration, turretInfo, endOfAxesGroup, endNodeName);
                    return;
            }
        }

        /// <summary>
        /// Builds a B-axis head: a B rotation axis on the turret's last axis, and a tool spindle
        /// axis under B. A holder group holds a single holder adapter.
        /// </summary>
        private void CreateBAxisTurret(Configuration configuration,
            TurretInfo turretInfo, _Group endTurret, string endNodeName)
        {
            // Create and add the B axis
            var bAxis = new RotationAxis();
            // NodeName comes from SetAxisValues here, so the B axis takes DiskOrBAxis.Name.
            SetAxisValues(turretInfo.DiskOrBAxis, bAxis);
            endTurret.Children.Add(bAxis);
            turretInfo.BAxisNodeName = bAxis.FullNodeName;

            // Create B axis solids group
            var BAxisSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), turretInfo.DiskOrBAxis.Name) };
            bAxis.Children.Add(BAxisSolids);

            // Create obstacle for the B axis
            configuration.CollisionData.Obstacles.Add(new ObstaclePair
            {
                FirstNodeName = endNodeName,
                SecondNodeName = BAxisSolids.FullNodeName
            });

            // Create and add the turret axis
            var turretAxis = new RotationAxis { Transformation = new Transformation(SVector3.Y_AXIS_POS, 90) };
            SetAxisValues(turretInfo.ToolSpindle.SpindleAxis, turretAxis);
            SetSpindleValues(turretInfo.ToolSpindle, turretAxis);
            bAxis.Children.Add(turretAxis);

            // Create turret solids group
            var BAxisHolderSolids = new Group { NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.GeneralStrings_Holder) };
            turretAxis.Children.Add(BAxisHolderSolids);

            // Add holder adapter to the turret
            var holderAdapter = new HolderAdapter { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.HolderAdapterNode_), turretInfo.Index) };
            BAxisHolderSolids.Children.Add(holderAdapter);
            turretInfo.ToolHolderNodeName = holderAdapter.FullNodeName;
        }

        /// <summary>
        /// Builds an indexable disk: a disk rotation axis, its solids group and an obstacle pair to
        /// the end of the chain. A rotated holder orientation group carries one holder adapter per
        /// station, spaced evenly around the disk. Finally the disk axis is switched from limits to
        /// a sequence of station positions.
        /// </summary>
        private static void CreateIndexableTurret(Configuration configuration,
            TurretInfo turretInfo, _Group endTurret, string endNodeName)
        {
            // Create and add the disk axis
            var diskAxis = new RotationAxis { NodeName = turretInfo.DiskOrBAxis.Name };
            SetAxisValues(turretInfo.DiskOrBAxis, diskAxis);
            endTurret.Children.Add(diskAxis);
            turretInfo.DiskNodeName = diskAxis.FullNodeName;

            // Create disk axis solids group
            var diskAxisSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), diskAxis.NodeName) };
            diskAxis.Children.Add(diskAxisSolids);

            // Create obstacle for the disk axis
            configuration.CollisionData.Obstacles.Add(new ObstaclePair
            {
                FirstNodeName = endNodeName,
                SecondNodeName = diskAxisSolids.FullNodeName
            });

            // Both branches assign holderGroupSolids and angle, so the assignments are complete
            // before they are used after the if/else.
            Group holderGroupSolids;
            double angle;
            // Radial holders use a group turned 90° about +Y, with stations stepped about X.
            // Otherwise the group turns 90° about +Z and stations step about Z, and the offset
            // runs along X instead of Z.
            if (turretInfo.HolderOrientation == HolderOrientation.Radial)
            {
                // Create and add the holder orientation axis
                var holdersRotation = new Group
                {
                    NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.HolderOrientation),
                    Transformation = new Transformation(SVector3.Y_AXIS_POS, 90)
                };
                holderGroupSolids = holdersRotation;
                diskAxis.Children.Add(holderGroupSolids);

                // One station's share of a full turn. For example, 8 stations gives 45°. With 0
                // stations the double division yields infinity, the loop adds no adapters, and
                // SequenceCount becomes 0.
                angle = 360.0 / turretInfo.NumberOfStations;
                for (int i = 0; i < turretInfo.NumberOfStations; ++i)
                {
                    // Each adapter is named with the turret index and a 1-based station number. It
                    // is offset by half the diameter and rotated by -angle·i, with the sign taken
                    // from the integer value of Direction. For example, a diameter of 200, 8
                    // stations and i = 3 give a translation of (0,0,-100), a center of (0,0,100)
                    // and an angle of Direction·-135°.
                    var holderAdapter = new HolderAdapter
                    {
                        NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.HolderAdapterNodeDisk_), turretInfo.Index, i + 1),
                        Transformation = new Transformation
                        {
                            Translation = new Translation(new SVector3(0, 0, -turretInfo.Diameter / 2)),
                            Rotation = new Rotation
                            {
                                RotAxis = SVector3.X_AXIS_POS,
                                RotAngle = (int)turretInfo.Direction * -angle * i,
                                RotCenter = new SVector3(0, 0, turretInfo.Diameter / 2)
                            }
                        }
                    };
                    holderGroupSolids.Children.Add(holderAdapter);
                }
            }
            else
            {
                // Create and add the holder orientation axis
                var holdersRotation = new Group
                {
                    NodeName = Utils.LangSupport.GetString(LangResStrings.StringResId.HolderOrientation),
                    Transformation = new Transformation(SVector3.Z_AXIS_POS, 90)
                };
                holderGroupSolids = holdersRotation;
                diskAxis.Children.Add(holderGroupSolids);

                angle = 360.0 / turretInfo.NumberOfStations;
                for (int i = 0; i < turretInfo.NumberOfStations; ++i)
                {
                    // Same pattern as the radial case with X and Z swapped. For example, a
                    // diameter of 200 gives a translation of (-100,0,0) and a rotation center of
                    // (100,0,0).
                    var holderAdapter = new HolderAdapter
                    {
                        NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.HolderAdapterNodeDisk_), turretInfo.Index, i + 1),
                        Transformation = new Transformation
                        {
                            Translation = new Translation(new SVector3(-turretInfo.Diameter / 2, 0, 0)),
                            Rotation = new Rotation
                            {
                                RotAxis = SVector3.Z_AXIS_POS,
                                RotAngle = (int)turretInfo.Direction * -angle * i,
                                RotCenter = new SVector3(turretInfo.Diameter / 2, 0, 0)
                            }
                        }
                    };
                    holderGroupSolids.Children.Add(holderAdapter);
                }
            }

            // Set the disk axis parameters
            diskAxis.UseLimits = false;
            diskAxis.UsePositions = true;
            diskAxis.PositionType = AxisPositionType.Sequence;
            diskAxis.SequenceStart = 0;
            diskAxis.SequenceCount = (uint)turretInfo.NumberOfStations;
            diskAxis.SequenceIncrement = angle;
        }

        /// <summary>
        /// Chains one obstacle pair per axis, each joining the previous node with that axis's
        /// solids group, and returns the last solids name. For example, with axes X and Z the pairs
        /// are base–Xsolids and Xsolids–Zsolids, and the method returns Zsolids. With no axes it
        /// adds nothing and returns firstNodeName unchanged.
        /// </summary>
        private string AddObstacles(string firstNodeName, CollisionData collisionData,
            IEnumerable<AxisInfo> axisInfos)
        {
            // Create obstacles
            foreach (var axisInfo in axisInfos)
            {
                // SolidsNodeName must already be set by AddAxesToGroup, or the pair gets whatever
                // that property currently holds.
                collisionData.Obstacles.Add(new ObstaclePair
                {
                    FirstNodeName = firstNodeName,
                    SecondNodeName = axisInfo.SolidsNodeName
                });
                firstNodeName = axisInfo.SolidsNodeName;
            }
            return firstNodeName;
        }
        
        /// <summary>
        /// Nests the axes in order, each inside the previous one, so every later axis moves with
        /// all earlier ones. Each axis gets its own solids group, and both node names are stored on
        /// its AxisInfo. Returns the deepest axis, or groupHead when the sequence is empty.
        /// </summary>
        private static _Group AddAxesToGroup(_Group groupHead, IEnumerable<AxisInfo> axisInfos)
        {
            // Create and add the axes
            _Group lastCreatedGroup = groupHead;
            foreach (var axisInfo in axisInfos)
            {
                // Linear kinds get a LinearAxis, and every other kind gets a RotationAxis.
                _Axis axis =
                    axisInfo.Kind == AxisKind.Linear
                        ? (_Axis)new LinearAxis()
                        : new RotationAxis();
                SetAxisValues(axisInfo, axis);
                lastCreatedGroup.Children.Add(axis);
                axisInfo.AxisNodeName = axis.FullNodeName;

                // Create group for solids
                var groupSolids = new Group { NodeName = string.Format(Utils.LangSupport.GetString(LangResStrings.StringResId.WizardGroupStratingWithArg_Text), axis.NodeName) };
                axis.Children.Add(groupSolids);
                axisInfo.SolidsNodeName = groupSolids.FullNodeName;

                // Moving the insertion point to the new axis is what builds a chain instead of
                // siblings.
                lastCreatedGroup = axis;
            }
            return lastCreatedGroup;
        }

        /// <summary>
        /// Copies type, name, limits, direction and feed rates from AxisInfo onto the node, and
        /// starts the axis at 0 clamped into its limits.
        /// </summary>
        private static void SetAxisValues(AxisInfo axisInfo, _Axis axis)
        {
            axis.AxisType = axisInfo.Type.ToString();
            axis.NodeName = axisInfo.Name;
            axis.AxisValue = axis.SavedValue = 0;
            axis.UseLimits = axisInfo.UseLimits;
            // The value starts at 0 and is clamped into the limits, with the upper limit checked
            // first and the lower limit second. For example, limits of 10..50 move it to 10, and
            // -50..-20 move it to -20. If lower exceeds upper, the lower limit wins because it is
            // applied last.
            if (axis.UseLimits)
            {
                axis.UpperLimit = axisInfo.UpperLimit;
                if (axis.AxisValue > axis.UpperLimit)
                    axis.AxisValue = axis.SavedValue = axis.UpperLimit;
                axis.LowerLimit = axisInfo.LowerLimit;
                if (axis.AxisValue < axis.LowerLimit)
                    axis.AxisValue = axis.SavedValue = axis.LowerLimit;
            }

            // X and A map to +X, Y and B to +Y, and Z and C to +Z. Any other type throws, after
            // the name and limits are already written to the node.
            switch (axisInfo.Type)
            {
                case AxisType.X:
                case AxisType.A:
                    axis.AxisDirection = SVector3.X_AXIS_POS;
                    break;

                case AxisType.Y:
                case AxisType.B:
                    axis.AxisDirection = SVector3.Y_AXIS_POS;
                    break;

                case AxisType.Z:
                case AxisType.C:
                    axis.AxisDirection = SVector3.Z_AXIS_POS;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            axis.RapidFeedRate = axisInfo.RapidFeedrate;
            axis.MaxFeedRate = axisInfo.MaxFeedrate;
        }

        /// <summary>
        /// Marks the rotation axis as a spindle. The direction becomes (0,0,n), where n is the
        /// integer value of PositiveDirection, and MaxRPM is truncated to an int.
        /// </summary>
        private void SetSpindleValues(SpindleInfo spindleInfo,
            RotationAxis spindle)
        {
            spindle.AxisDirection = new SVector3(0, 0, (int)spindleInfo.PositiveDirection);
            spindle.UseSpindle = true;
            spindle.MaxRPM = (int)spindleInfo.MaxRPM;
            spindle.RatioRPM = spindleInfo.RatioRPM;
        }

        /// <summary>
        /// Creates the controller definition document, then fills it in this order: component map,
        /// kinematics definitions, MCS. All three work on the same object, which is then returned.
        /// </summary>
        private GDML CreateControllerDefinition()
        {
            // The global:: qualifier is needed because the local variable gdml hides the gdml
            // namespace inside this method.
            var gdml = CreateGDML(global::gdml.Nodes.V02_00.KeyNode.ControllerDefinition);
            CreateComponentMap(gdml);
            CreateKinematicsDefinitions(gdml);
            CreateMCS(gdml);

            // Return current controller definition
            return gdml;
        }

        #endregion Methods
    }
}
