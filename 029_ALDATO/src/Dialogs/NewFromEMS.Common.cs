/*
 * Turns axes and solids read from an EMS description into GDML machine nodes, then scans the
 * finished machine tree in _dlg.gdmlMachine to register magazines, spindles, axes and adapters in
 * a controller definition's component map. AddAxis builds one axis node per reader axis, hangs the
 * matching solids under it and appends it to a given group, and CheckAxis afterwards reconciles
 * that axis's limits with its saved value. The Find methods read the machine tree, so they only
 * find what the axis-building code has already added. FindSpindles also removes the CtrlComponent
 * entry from each spindle it handles, so a repeated call sees changed data. Enum tables translate
 * reader enum values into Esprit enum values, and any problem is reported through _dlg.AddMessage.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;


namespace ALDATO.Dialogs
{
    public partial class NewFromEMS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Members get the implicit values 0 to 6 in declaration order, so comparing two phases
        /// follows this sequence.
        /// </summary>
        private enum Phase
        {
            NotStarted,
            ReadingEMS,
            CreatingMachine,
            CreatingController,
            CreatingProject,
            WritingFiles,
            Finished
        }

        /// <summary>
        /// The values match the Windows non-client hit-test codes of the same names, with
        /// Transparent as the only negative one.
        /// </summary>
        private enum HitTest
        {
            Caption = 2,
            Transparent = -1,
            Nowhere = 0,
            Client = 1,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17,
            Border = 18,
        }

        public abstract partial class Common
        {
            /// <summary>
            /// Holds a current count and its upper bound as mutable properties; being a class, one
            /// instance can be passed around and updated by reference.
            /// </summary>
            private class Counter
            {
                public int N    { get; set; }
                public int Max  { get; set; }
            }

            /// <summary>
            /// Returns the new axis node after appending it to gr, or gr itself when the axis type
            /// is not handled, in which case nothing is added. Linear positions and limits are
            /// scaled by _unit, while rotational limits are copied unscaled; home position and
            /// rapid feedrate only affect linear axes.
            /// </summary>
            protected gdml.Nodes.V01_00._Group AddAxis(
                gdml.Nodes.V01_00._Group gr, int n, EmsReader.Axis axis, IList<EmsReader.Solid> solids, gdml.Nodes.V01_00.CollisionData collisionData,
                EmsReader.Point3? homePosition = null, double? rapidFeedrate = null)
            {
                // The query is deferred and first runs when AddSolids enumerates it; solids with
                // another AxisIndex or marked suppressed are left out.
                var matchingSolids = solids.Where(s => s.AxisIndex == n && !s.IsSupressed);

                gdml.Nodes.V01_00._Axis newAxis = null;
                switch (axis.AxisType)
                {
                    case EmsReader.EMachineAxis.MilledAxis:
                    case EmsReader.EMachineAxis.TurnedAxis:
                        {
                            //Linear axis:
                            newAxis = new gdml.Nodes.V01_00.LinearAxis()
                            {
                                NodeName = axis.Name,
                                AxisDirection = new BrateTor.SimNCApiBasics.SVector3(axis.Direction.X, axis.Direction.Y, axis.Direction.Z),
                                UseLimits = axis.UseLimit,
                            };

                            // Limits are set only when the reader axis uses them; otherwise the
                            // node keeps its default limits.
                            if (axis.UseLimit)
                            {
                                newAxis.UpperLimit = axis.Maximum * _unit;
                                newAxis.LowerLimit = axis.Minimum * _unit;
                            }

                            // The axis type string is the same as the node name, e.g. an axis
                            // named X1 gets AxisType X1.
                            newAxis.AxisType = axis.Name;

                            if (homePosition != null)
                            {
                                // The home coordinate is chosen by the first letter of the name,
                                // so X1 takes the X value. The check is case-sensitive, so x1
                                // falls through to the direction test, and an empty name makes the
                                // indexer throw.
                                switch (axis.Name[0])
                                {
                                    case 'X':
                                        newAxis.AxisValue = newAxis.SavedValue = homePosition.Value.X * _unit;
                                        break;
                                    case 'Y':
                                        newAxis.AxisValue = newAxis.SavedValue = homePosition.Value.Y * _unit;
                                        break;
                                    case 'Z':
                                        newAxis.AxisValue = newAxis.SavedValue = homePosition.Value.Z * _unit;
                                        break;
                                    default:
                                        // Only exact positive or negative unit directions match. A
                                        // tilted direction leaves AxisValue and SavedValue unset.
                                        if (newAxis.AxisDirection == BrateTor.SimNCApiBasics.SVector3.X_AXIS_POS || newAxis.AxisDirection == BrateTor.SimNCApiBasics.SVector3.X_AXIS_NEG)
                                            newAxis.AxisValue = newAxis.SavedValue = homePosition.Value.X * _unit;
                                        else if (newAxis.AxisDirection == BrateTor.SimNCApiBasics.SVector3.Y_AXIS_POS || newAxis.AxisDirection == BrateTor.SimNCApiBasics.SVector3.Y_AXIS_NEG)
                                            newAxis.AxisValue = newAxis.SavedValue = homePosition.Value.Y * _unit;
                                        else if (newAxis.AxisDirection == BrateTor.SimNCApiBasics.SVector3.Z_AXIS_POS || newAxis.AxisDirection == BrateTor.SimNCApiBasics.SVector3.Z_AXIS_NEG)
                                            newAxis.AxisValue = newAxis.SavedValue = homePosition.Value.Z * _unit;
                                        break;
                                }
                            }
                            // A positive rate is divided by 60 before storing, e.g. 6000 becomes
                            // 100. Zero, a negative value or null leaves RapidFeedRate at its
                            // default. The cast is valid because only the linear branch reaches
                            // this point.
                            if (rapidFeedrate != null)
                            {
                                if (rapidFeedrate.Value > 0)
                                    (newAxis as gdml.Nodes.V01_00.LinearAxis).RapidFeedRate = rapidFeedrate.Value / 60;
                            }
                        }
                        break;
                    // Both rotational kinds produce a V02_00 RotationAxis. The rotation center is
                    // scaled by _unit like linear positions.
                    case EmsReader.EMachineAxis.MilledRotationalAxis:
                    case EmsReader.EMachineAxis.TurnedRotationalAxis:
                        {
                            //Rotation:
                            var rotationAxis = new gdml.Nodes.V02_00.RotationAxis()
                            {
                                NodeName = axis.Name,
                                AxisDirection = new BrateTor.SimNCApiBasics.SVector3(axis.Direction.X, axis.Direction.Y, axis.Direction.Z),
                                RotCenter = new BrateTor.SimNCApiBasics.SVector3(axis.Position.X * _unit, axis.Position.Y * _unit, axis.Position.Z * _unit),
                                UseLimits = axis.UseLimit,
                            };
                            newAxis = rotationAxis;
                            if (axis.UseLimit)
                            {
                                // Unlike the linear branch, no _unit factor is applied to these
                                // limits.
                                newAxis.UpperLimit = axis.Maximum;
                                newAxis.LowerLimit = axis.Minimum;
                            }
                        }
                        break;
					//Spindle
                    case EmsReader.EMachineAxis.Spindle: //Spindle in GDML
                        {
                            // A spindle uses the same node type as a rotary axis, but its limits
                            // are always switched off.
                            var spindleAxis = new gdml.Nodes.V02_00.RotationAxis()
                            {
                                NodeName = axis.Name,
                                AxisDirection = new BrateTor.SimNCApiBasics.SVector3(axis.Direction.X, axis.Direction.Y, axis.Direction.Z),
                                RotCenter = new BrateTor.SimNCApiBasics.SVector3(axis.Position.X * _unit, axis.Position.Y * _unit, axis.Position.Z * _unit),
                                UseLimits = false,
                            };
                            newAxis = spindleAxis;
                        }
                        break;
                    default:
                        // Unhandled axis types return the caller's group unchanged, so the caller
                        // cannot tell this case from a node by the return type alone.
                        return gr;
                }

                if (newAxis != null)
                {
                    // The resulting structure is gr, then the axis, then a group named after the
                    // axis with a _Parent suffix, and the matching solids inside that group.
                    var parentGroup = new gdml.Nodes.V01_00.Group() { NodeName = axis.Name + "_Parent" };
                    newAxis.Children.Add(parentGroup);
                    gr.Children.Add(newAxis);

                    AddSolids(parentGroup, matchingSolids, collisionData);
                }
                return newAxis;
            }

            /// <summary>
            /// The order of steps matters. Reversed limits are swapped first, so the range checks
            /// compare against ordered bounds. Then the range is widened to include SavedValue.
            /// Example: lower 10, upper -5, saved 20 becomes -5..10 after the swap, then the upper
            /// limit is raised to 20, producing two messages. Axes without limits are left
            /// untouched.
            /// </summary>
            protected void CheckAxis(gdml.Nodes.V01_00._Axis ax)
            {
                if (!ax.UseLimits)
                    return;

                if (ax.LowerLimit > ax.UpperLimit)
                {
                    _dlg.AddMessage(ax, ALDATO.PluginDefs.MessageType.Error, Properties.Resources.MSG_AxisLimitsAdjusted, ax.LowerLimit, ax.UpperLimit);
                    var l = ax.LowerLimit;
                    ax.LowerLimit = ax.UpperLimit;
                    ax.UpperLimit = l;
                }

                if (ax.SavedValue < ax.LowerLimit)
                {
                    _dlg.AddMessage(ax, ALDATO.PluginDefs.MessageType.Error, Properties.Resources.MSG_AxisRangeAdjustedL, ax.SavedValue);
                    ax.LowerLimit = ax.SavedValue;
                }

                if (ax.SavedValue > ax.UpperLimit)
                {
                    _dlg.AddMessage(ax, ALDATO.PluginDefs.MessageType.Error, Properties.Resources.MSG_AxisRangeAdjustedU, ax.SavedValue);
                    ax.UpperLimit = ax.SavedValue;
                }
            }


            #region Write GDML

            /// <summary>
            /// A new set of four dictionaries is built on every access, keyed by the source enum
            /// type. Each value is a typed dictionary, read back through the non-generic
            /// IDictionary. Both Fixed and RTCPReference map to Fixed.
            /// </summary>
            private static System.Collections.Generic.Dictionary<Type, System.Collections.IDictionary> maps
            {
                get
                {
                    return new System.Collections.Generic.Dictionary<Type, System.Collections.IDictionary>()
                    {
                        { typeof(EmsReader.ERtcpCoordinateMode), new System.Collections.Generic.Dictionary<EmsReader.ERtcpCoordinateMode, EspritTNGCustomDataIO.Enums.EspRTCPCoordinateMode>()
                            {
                                {EmsReader.ERtcpCoordinateMode.Fixed, EspritTNGCustomDataIO.Enums.EspRTCPCoordinateMode.Fixed },
                                {EmsReader.ERtcpCoordinateMode.RTCPOnTOP, EspritTNGCustomDataIO.Enums.EspRTCPCoordinateMode.RotateWithPart },
                                {EmsReader.ERtcpCoordinateMode.RTCPReference, EspritTNGCustomDataIO.Enums.EspRTCPCoordinateMode.Fixed },
                            }
                        },
                        { typeof(EmsReader.ENcOutputCoordinateMode), new System.Collections.Generic.Dictionary<EmsReader.ENcOutputCoordinateMode, EspritTNGCustomDataIO.Enums.EspCoordinateMode>()
                            {
                                {EmsReader.ENcOutputCoordinateMode.Absolute, EspritTNGCustomDataIO.Enums.EspCoordinateMode.Absolute },
                                {EmsReader.ENcOutputCoordinateMode.ModeTop, EspritTNGCustomDataIO.Enums.EspCoordinateMode.Top },
                                {EmsReader.ENcOutputCoordinateMode.ModeRef, EspritTNGCustomDataIO.Enums.EspCoordinateMode.Reference },
                            }
                        },
                        { typeof(EmsReader.ENcOffsetSimulation), new System.Collections.Generic.Dictionary<EmsReader.ENcOffsetSimulation, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType>()
                            {
                                {EmsReader.ENcOffsetSimulation.AlongLead, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType.AlongLeadInOut },
                                {EmsReader.ENcOffsetSimulation.Custom, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType.Follow },
                                {EmsReader.ENcOffsetSimulation.NC, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType.NCControlled },
                                {EmsReader.ENcOffsetSimulation.PP, EspritTNGCustomDataIO.Enums.EspNCOffsetSimulationType.PPControlled },
                            }
                        },
                        { typeof(EmsReader.EAxialFeedrateMode), new System.Collections.Generic.Dictionary<EmsReader.EAxialFeedrateMode, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode>()
                            {
                                { EmsReader.EAxialFeedrateMode.AxialOnlyMovement, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.AxialOnlyMovement },
                                { EmsReader.EAxialFeedrateMode.PerMinute, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.MillimetersPerMinute },
                                { EmsReader.EAxialFeedrateMode.PerRevolution, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.MillimetersPerRevolution },
                                { EmsReader.EAxialFeedrateMode.PerTooth, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.MillimetersPerTooth },
                            }
                        },
                    };
                }
            }

            /// <summary>
            /// Rebuilt on every get, with the same content as the axial feedrate entry in maps. A
            /// caller that changes the returned dictionary does not affect later callers.
            /// </summary>
            public static System.Collections.Generic.Dictionary<EmsReader.EAxialFeedrateMode, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode> MapAxialFeedrateMode
            {
                get
                {
                    return new System.Collections.Generic.Dictionary<EmsReader.EAxialFeedrateMode, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode>()
                    {
                        { EmsReader.EAxialFeedrateMode.AxialOnlyMovement, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.AxialOnlyMovement },
                        { EmsReader.EAxialFeedrateMode.PerMinute, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.MillimetersPerMinute },
                        { EmsReader.EAxialFeedrateMode.PerRevolution, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.MillimetersPerRevolution },
                        { EmsReader.EAxialFeedrateMode.PerTooth, EspritTNGCustomDataIO.Enums.EspAxialFeedrateMode.MillimetersPerTooth },
                    };
                }
            }

            /// <summary>
            /// Looks up the table for Tin, and returns default(Tout) when there is no table or the
            /// value is not a declared Tin member. Tout must be the exact target enum stored in
            /// that table, since the unboxing cast requires it. Example: RTCPOnTOP as
            /// ERtcpCoordinateMode yields RotateWithPart.
            /// </summary>
            protected static Tout MapEnum<Tin, Tout>(Tin value)
                => maps.TryGetValue(typeof(Tin), out var map) && Enum.IsDefined(typeof(Tin), value) ? (Tout)map[value] : default(Tout);

            /// <summary>
            /// Registers every magazine found in the machine tree. A single magazine is named
            /// Magazine with prefix CT. With several, the names run Magazine1 with C1T, Magazine2
            /// with C2T and so on, in the visitor's order. If none is found, nothing is added.
            /// </summary>
            protected void FindMagazines(gdml.Nodes.V02_00.ControllerDefinition controllerDefinition)
            {
                var magVisitor = new gdml.Visitors.Find<gdml.Nodes.V01_00.Magazine>();
                if (!magVisitor.Apply(_dlg.gdmlMachine, recursive: true))
                    return;

                var indexingNeeded = magVisitor.FoundNodes.Count > 1;
                int i = 1;
                foreach (var mag in magVisitor.FoundNodes)
                {
                    controllerDefinition.MachineData.ComponentMap.Components.Add(new gdml.Nodes.V01_00.CtrlMagazine()
                    {
                        NodeName = mag.FullNodeName,
                        ComponentName = "Magazine" + (indexingNeeded ? i.ToString() : ""),
                        GenericAdapter = new gdml.Nodes.V01_00.GenericAdapter() { Prefix = string.Format("C{0}T", indexingNeeded ? i.ToString() : ""), FirstIndex = 0, Increment = 1 }
                    });
                    ++i;
                }
            }

            protected void FindSpindles(gdml.Nodes.V02_00.ControllerDefinition controllerDefinition)
            {
                // Collects V01_00 rotation axes whose IsMainSpindle attribute is true, searching
                // the whole machine tree.
                var spindleVisitor = new gdml.Visitors.Find<gdml.Nodes.V01_00.RotationAxis>();
                if (!spindleVisitor.Apply(_dlg.gdmlMachine, attribute: "IsMainSpindle", value: true, recursive: true))
                    return;

                // Only spindles without a CtrlComponent entry count toward the decision to number
                // names. Spindles that have one are renamed to that entry further down.
                var count1 = spindleVisitor.FoundNodes.Count(axis => !axis.ContainsKey("CtrlComponent"));

                var indexingNeeded = count1 > 1;
                // The counter i advances for every spindle, including renamed ones. So with
                // spindles A (with CtrlComponent), B and C, B becomes Spindel 2 and C becomes
                // Spindel 3. A lone unnumbered spindle is named Spindel with a trailing space.
                int i = 1;
                int j = 0;
                foreach (var spindle in spindleVisitor.FoundNodes)
                {
                    //Spindle:
                    var ctrlSpindle = new gdml.Nodes.V01_00.Spindle()
                    {
                        NodeName = spindle.FullNodeName,
                        ComponentName = "Spindel " + (indexingNeeded ? i.ToString() : ""),
                    };
                    controllerDefinition.MachineData.ComponentMap.Components.Add(ctrlSpindle);

                    //WorkpieceCarrier (nur wenn CtrlComponent vorhanden ist):
                    if (spindle.ContainsKey("CtrlComponent"))
                    {
                        // Carriers are numbered by j starting at 1, counting only spindles that
                        // have CtrlComponent. The node name is a path expression selecting the
                        // Esprit_Axis whose Name equals the CtrlComponent value, and it must be
                        // read before that key is removed below.
                        var ctrlWpc = new gdml.Nodes.V02_00.WorkpieceCarrier()
                        {
                            ComponentName = "Werkstückträger " + (++j),
                            NodeName = string.Format("Esprit_Axis[eq(@Name,'{0}')]", spindle["CtrlComponent"]),
                        };
                        controllerDefinition.MachineData.ComponentMap.Components.Add(ctrlWpc);
                    }

                    //CtrlComponent (Name für ctrlSpindle)
                    if (spindle.TryGetValue("CtrlComponent", out var componentName))
                    {
                        // The spindle component takes the CtrlComponent value as its name, and the
                        // key is then removed from the machine node. This changes the tree, so a
                        // second run would treat this spindle as an ordinary numbered one.
                        ctrlSpindle.ComponentName = componentName;

                        spindle.Remove("CtrlComponent");
                    }

                    ++i;
                }
            }

            /// <summary>
            /// Adds one CtrlAxis for each axis node in the tree. ComponentName is the short node
            /// name while NodeName is the full path, so two axes with the same short name get the
            /// same component name.
            /// </summary>
            protected void FindAxes(gdml.Nodes.V02_00.ControllerDefinition controllerDefinition)
            {
                var axesVisitor = new gdml.Visitors.Find<gdml.Nodes.V01_00._Axis>();
                if (!axesVisitor.Apply(_dlg.gdmlMachine, recursive: true))
                    return;

                foreach (var axis in axesVisitor.FoundNodes)
                {
                    controllerDefinition.MachineData.ComponentMap.Components.Add(new gdml.Nodes.V01_00.CtrlAxis()
                    {
                        NodeName = axis.FullNodeName,
                        ComponentName = axis.NodeName,
                    });
                }
            }

            /// <summary>
            /// Registers only the visitor's FoundNode under the given name and returns it. Returns
            /// null when no node of type T exists, in which case nothing is added.
            /// </summary>
            protected T FindAdapter<T>(gdml.Nodes.V02_00.ControllerDefinition controllerDefinition, string name) where T : gdml.Nodes.__Node
            {
                var door = new gdml.Visitors.Find<T>();

                if (door.Apply(_dlg.gdmlMachine, recursive: true))
                {
                    controllerDefinition.MachineData.ComponentMap.Components.Add(new gdml.Nodes.V01_00.CtrlAdapter()
                    {
                        NodeName = door.FoundNode.FullNodeName,
                        ComponentName = name,
                    });
                    return door.FoundNode;
                }
                return null;
            }

            /// <summary>
            /// Unlike FindAdapter, every match is registered, each named after its own node name.
            /// No matches add nothing.
            /// </summary>
            protected void FindAdapters<T>(gdml.Nodes.V02_00.ControllerDefinition controllerDefinition) where T : gdml.Nodes.__Node
            {
                var door = new gdml.Visitors.Find<T>();

                if (door.Apply(_dlg.gdmlMachine, recursive: true))
                {
                    foreach (var node in door.FoundNodes)
                    {
                        controllerDefinition.MachineData.ComponentMap.Components.Add(new gdml.Nodes.V01_00.CtrlAdapter()
                        {
                            NodeName = node.FullNodeName,
                            ComponentName = node.NodeName,
                        });
                    }
                }
            }

            #endregion

            #region LatheTurret

            /// <summary>
            /// True only when the turret has at least one Spindle axis and no turned or milled
            /// rotational axis. Example: X, Z and a spindle give true; adding a B rotary axis gives
            /// false. A turret with no axes gives false because All succeeds on an empty list.
            /// </summary>
            protected bool IsIndexedTurret(EmsReader.LatheTurret turret) => turret.Axes.All(a => a.AxisType != EmsReader.EMachineAxis.Spindle) ? false :
				(turret.Axes.Any(a => a.AxisType == EmsReader.EMachineAxis.TurnedRotationalAxis || a.AxisType == EmsReader.EMachineAxis.MilledRotationalAxis) ? false : true);

            #endregion

            /// <summary>
            /// Runs the assignment and turns any exception into an Error message attached to node.
            /// The exception is then swallowed so the caller continues, and any values set before
            /// the throw stay in place.
            /// </summary>
            protected void TrySetValue(gdml.Nodes.V01_00._Node node, Action action)
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _dlg.AddMessage(node, ALDATO.PluginDefs.MessageType.Error, ex.Message);
                }
            }
        }
	}
}
