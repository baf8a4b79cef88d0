/*
 * Builds a GDML lathe machine document from an EMS machine setup and stores it on the dialog; when
 * the setup has a tailstock, it also builds a separate quill component document. CreateMachine
 * first fills the document info, then adds one configuration whose collision data is handed to
 * every AddSolids and AddAxes call. It then grows a tree under a bench group: base machine solids,
 * one group per turret with its axes and holder adapters, an optional tailstock with a fixture
 * adapter, a magazine, and one group per spindle ending in fixture and workpiece adapters. EMS
 * tool positions are scaled by _unit before use.
 */
using A;
using BrateTor.SimNCApiBasics;
using EmsReader;
using EmsReader.Export;
using gdml.Nodes;
using gdml.Visitors;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using ALDATO.PluginDefs;
using ALDATO.Properties;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Group = gdml.Nodes.V01_00.Group;
using Solid = gdml.Nodes.V01_00.Solid;
using Application = gdml.Nodes.V02_00.Application;
using RotationAxis = gdml.Nodes.V02_00.RotationAxis;
using MachineComponent = gdml.Nodes.V02_00.MachineComponent;
using GDML = gdml.Nodes.V02_00.GDML;
using MachineDefinition = gdml.Nodes.V02_00.MachineDefinition;

#pragma warning disable 1591
namespace ALDATO.Dialogs
{
	public partial class NewFromEMS
	{
		public partial class Lathe : Common
		{
			#region Methods

			/// <summary>
			/// The steps must run in this order: the configuration must exist before any solids are
			/// added, and the bench group must exist before any mechanism is attached to it.
			/// </summary>
			public void CreateMachine(LatheMachineSetup machineSetup)
			{
				var assembly = machineSetup.Machine.Assembly;

				// Replaces any earlier machine document on the dialog. Machine.Child is a Group
				// here, so the type check below passes and building continues.
				_dlg.gdmlMachine = new GDML
				{
					Content = new Content
					{
						KeyNode = new MachineDefinition
						{
							Machine = new Machine
							{
								Child = new Group { NodeName = A.j.fx(6975) }
							},
							MachineData = new MachineData()
						},
						GdmlInfo = new GdmlInfo { DocumentInfo = new DocumentInfo
						{
							FileId = Guid.NewGuid().ToString(A.j.fx(106342)),
							KeyNode = A.j.fx(6540),
							Application = new Application { Name = Resources.AppName, Version = Build.version.ToString() },
							Title = _dlg.MachineName,
							Summary = A.j.fx(125656) + Path.GetFileName(_dlg.EMSFile),
							Copyright = Settings.Default.Copyright,
							Created = DateTime.Now,
							CreatedBy = new CreatedBy
							{
								Name = Settings.Default.Editor,
								Organization = Settings.Default.Organization
							},
						}, MachineInfo = new MachineInfo { MachineType = MachineType.Default} }
					}
				};

				// CreateBasemachine

				if (!(_dlg.gdmlMachine.Content.KeyNode is MachineDefinition def) ||
					!(def.Machine.Child is Group gdmlMachine)) return;

				var config = new Configuration { ConfigurationName = A.j.fx(104289) };
				// The configuration goes into MachineData, so the collision data that later calls
				// fill in ends up in the document.
				def.MachineData.Configuration.Add(config);

				var bench = new Group { NodeName = A.j.fx(87905) };
				gdmlMachine.Children.Add(bench);
				// The base machine group only receives solids that are not suppressed.
				var baseMachine = new Group { NodeName = A.j.fx(105696) };
				bench.Children.Add(baseMachine);

				//basemachine
				AddSolids(baseMachine, assembly.MachineBase.Solids.Where(s => !s.IsSupressed), config.CollisionData);

				foreach (var turret in assembly.Turrets)
				{
					//turret
					var turretMechanism = new Group { NodeName = turret.Name };
					bench.Children.Add(turretMechanism);

					// Decides the holder layout further down: an indexed turret gets one holder
					// per station, and any other turret gets a single holder for its first
					// station.
					var indexedTurret = IsIndexedTurret(turret);

					//geometry
					var turretGeometry = turret.Solids.Where(s => s.AxisIndex == -1 && !s.IsSupressed).ToArray();
					// Solids with AxisIndex -1 belong to no axis and are placed in a static
					// geometry group. The group is created only when at least one such solid
					// exists.
					if (turretGeometry.Length > 0)
					{
						var geometry = new Group { NodeName = string.Format(A.j.fx(105583), turret.Name) };
						turretMechanism.Children.Add(geometry);
						AddSolids(geometry, turretGeometry, config.CollisionData);
					}

					// Holder adapters are attached to the node that AddAxes returns.
					var turretAxis = AddAxes(turretMechanism, turret.Axes, turret.Solids, config.CollisionData, turret.HomePosition, turret.RapidFeedrate);
					// CheckAxis runs on every axis found anywhere under this turret group, not
					// just on the returned node.
					foreach (var axis in Find<_Axis>.FindAll(turretMechanism)) CheckAxis(axis);

					if (turretAxis is RotationAxis rotationAxis)
					{
						// A single-station turret turns its rotation axis into a spindle. A
						// transformation is computed from the current axis direction and stored,
						// and the direction is then reset to +Z. The target is +X when the axis
						// lies along ±Y, and +Y otherwise.
						if (turret.Stations.Count == 1)
						{
							var destRot = SVector3.Y_AXIS_POS;
							if (rotationAxis.AxisDirection == SVector3.Y_AXIS_POS ||
								rotationAxis.AxisDirection == SVector3.Y_AXIS_NEG)
								destRot = SVector3.X_AXIS_POS;

							Global.CalcTransformation(SPoint3.ORIGIN, rotationAxis.AxisDirection, destRot,
								SPoint3.ORIGIN, SVector3.Z_AXIS_NEG, destRot, out var trans);

							rotationAxis.Transformation = new Transformation(trans.RotationAxisDirection, trans.RotationAngle);
							rotationAxis.UseSpindle = true;
							rotationAxis.AxisDirection = SVector3.Z_AXIS_POS;
						}
						else
						{
							// With several stations, the axis snaps to discrete positions, one per
							// station, taken in station order. For example, stations at 0, 120 and
							// 240 give the position set {0, 120, 240}.
							rotationAxis.UsePositions = true;
							rotationAxis.PositionType = AxisPositionType.Discrete;
							rotationAxis.PositionSet = turret.Stations.Select(s => s.ToolChangeAngle1).ToArray();
						}
					}
					
					if (indexedTurret)
					{
						foreach (var station in turret.Stations)
						{
							//holder
							var tooling = station.ToolPosition;
							// The first vector is the tool position and the second is its
							// negation, both scaled by _unit, combined with -Z and the station's
							// change angle. For example, position (10,0,5) with _unit 1 gives
							// (10,0,5) and (-10,0,-5). The result is then multiplied by a 90°
							// rotation about Y.
							var trans = new STransformation3(new SVector3(tooling.X*_unit, tooling.Y*_unit, tooling.Z*_unit), 
								new SVector3(-tooling.X*_unit, -tooling.Y*_unit, -tooling.Z*_unit), 
								SVector3.Z_AXIS_NEG, station.ToolChangeAngle1); 

							Global.MultTransformation(trans, new STransformation3(SVector3.ZERO, new SVector3(0, 1, 0), 90), out trans);

							var holder = new HolderAdapter
							{
								NodeName = string.Format(A.j.fx(126716), turret.Number, station.Number),
								Transformation = new Transformation(trans)
							};
							turretAxis.Children.Add(holder);
						}
					}
					// Fixed tooling på tårnet
					else
					{
						// Only the first station is used, so this branch needs at least one
						// station. The holder gets a translation only, with no rotation.
						var station = turret.Stations[0];
						var holders = new HolderAdapter
						{
							NodeName = string.Format(A.j.fx(126716), turret.Number, station.Number),
							Transformation = new Transformation
							{
								Translation = new Translation { Trans = new SVector3(station.ToolPosition.X*_unit, station.ToolPosition.Y*_unit, station.ToolPosition.Z*_unit) }
							}
						};
						turretAxis.Children.Add(holders);
					}
				}

				// tailstock
				var tailstock = assembly.Tailstock;
				if (tailstock != null)
				{
					var tailroot = new Group { NodeName = A.j.fx(98391) };
					bench.Children.Add(tailroot);

					//geometry
					var geommetry = tailstock.Solids.Where(s => s.AxisIndex == -1 && !s.IsSupressed).ToArray();
					if (geommetry.Length > 0)
					{
						var geometry = new Group { NodeName = A.j.fx(105911) };
						tailroot.Children.Add(geometry);
						AddSolids(geometry, geommetry, config.CollisionData);
					}

					// Unlike the turret and spindle calls, no rapid feedrate is passed here.
					var axis = AddAxes(tailroot, tailstock.Axes, tailstock.Solids, config.CollisionData, tailstock.HomePosition);
					foreach (var axs in Find<_Axis>.FindAll(tailroot)) CheckAxis(axs);

					// The tailstock fixture adapter is rotated 180° about X.
					var holder = new FixtureAdapter
					{
						NodeName = A.j.fx(105944),
						Transformation = new Transformation(SVector3.X_AXIS_POS, 180),
					};
					axis.Children.Add(holder);

					// Builds the quill as a separate document on the dialog; it is not added to
					// the machine tree.
					CreateQuill(tailstock.Geometry);
				}

				//Magazine
				if (assembly.Turrets.Any(t => t.Stations.Count == 1))
				{
					// One magazine is added, however many turrets have a single station.
					var magroot = new Magazine { NodeName = A.j.fx(105679) };
					bench.Children.Add(magroot);
				}

				//spindle
				foreach (var spindle in assembly.Spindles)
				{
					var scroot = new Group { NodeName = spindle.Name };
					bench.Children.Add(scroot);

					//geometry
					var spindleGeometry = spindle.Solids.Where(s => s.AxisIndex==-1 && !s.IsSupressed).ToArray();
					if (spindleGeometry.Length > 0)
					{
						var geometry = new Group { NodeName = string.Format(A.j.fx(105583), spindle.Name) };
						scroot.Children.Add(geometry);
						AddSolids(geometry, spindleGeometry, config.CollisionData);
					}

					var raSpindleRootGroup = AddAxes(scroot, spindle.Axes, spindle.Solids, config.CollisionData, spindle.HomePosition, spindle.RapidFeedrate);
					
					//when spindle is headstock then preload the value
					if (spindle.SpindleType == ESpindleType.Headstock)
					{
						// The first linear axis found under the spindle group is treated as the Z
						// axis.
						var spindleZAxis = Find<LinearAxis>.FindFirst(scroot);
						if (spindleZAxis != null)
						{
							// Both the axis value and the saved value start at home Z. If limits
							// are used, they are widened to include home Z. For example, limits
							// 0..500 with home 600 become 0..600.
							spindleZAxis.AxisValue = spindleZAxis.SavedValue = spindle.HomePosition.Z;

							var emsAxis = spindle.Axes.FirstOrDefault(a => a.Orientation == ECoordAxis.Z);
							if (emsAxis != null)
							{
								if (emsAxis.UseLimit)
								{
									spindleZAxis.LowerLimit = Math.Min(emsAxis.Minimum, spindle.HomePosition.Z);
									spindleZAxis.UpperLimit = Math.Max(emsAxis.Maximum, spindle.HomePosition.Z);
								}
							}
						}
					}

					foreach (var axis in Find<_Axis>.FindAll(scroot)) CheckAxis(axis);

					var raSpindle = new RotationAxis
					{
						NodeName = string.Format(A.j.fx(97849), spindle.Number),
						UseSpindle = true,
					};

					// Both clamps run before UseLimits is cleared below, so they only take effect
					// if a new RotationAxis starts with limits enabled.
					TrySetValue(raSpindle, () => CorrectValue1(raSpindle));
					TrySetValue(raSpindle, () => CorrectValue2(raSpindle));

					raSpindle.UseLimits = false;
					raSpindle.AxisDirection = spindle.Direction == ESpindleDirection.Clockwise ? SVector3.Z_AXIS_NEG : SVector3.Z_AXIS_POS;
					// Spindle number 1 gets ratio 1, and every other spindle gets -1.
					raSpindle.RatioRPM = spindle.Number == 1 ? 1 : -1;

					raSpindle.Add(A.j.fx(125208), spindle.Name);

					raSpindleRootGroup.Children.Add(raSpindle);

					//zero
					var spindleZero = new Group { NodeName = A.j.fx(125701) };
					raSpindle.Children.Add(spindleZero);

					// This unnamed group holds both the fixture adapter and the workpiece adapter,
					// so both sit under the spindle zero group.
					var spindleFixtureRootGroup = new Group();
					spindleZero.Children.Add(spindleFixtureRootGroup);

					var spAdapter = new FixtureAdapter
					{
						NodeName = string.Format(A.j.fx(105980), spindle.Number),
					};
					spindleFixtureRootGroup.Children.Add(spAdapter);
					var scAdapter = new WorkpieceAdapter
					{
						NodeName = string.Format(A.j.fx(105969), spindle.Number),
					};
					spindleFixtureRootGroup.Children.Add(scAdapter);

					// Turned and TurnedAndFlipped rotate both adapters 180° about X. Dome and
					// Flipped leave them without a transformation. Any other value throws.
					switch(spindle.Orientation)
					{
						case ESpindleOrientation.Dome:
							break;
						case ESpindleOrientation.Flipped:
							break;
						case ESpindleOrientation.Turned:
						case ESpindleOrientation.TurnedAndFlipped:
							spAdapter.Transformation = new Transformation { Rotation = new Rotation(SVector3.X_AXIS_POS, 180) };
							scAdapter.Transformation = new Transformation { Rotation = new Rotation(SVector3.X_AXIS_POS, 180) };
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}

					switch (spindle.Direction)
					{
						case ESpindleDirection.Clockwise:
							raSpindle.AxisDirection = SVector3.Z_AXIS_POS;
							break;
						case ESpindleDirection.CounterClockwise:
							raSpindle.AxisDirection = SVector3.Z_AXIS_NEG;
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}

				_dlg.AddMessage(null, MessageType.Information);
			}
			
			/// <summary>
			/// Brings the axis value into the axis limits, when the axis uses them.
			/// </summary>
			private static void CorrectValue1(_Axis axis)
			{
				// For example, with limits -10..10, a value of 15 becomes 10 and a value of -12
				// becomes -10.
				if (axis.UseLimits)
					axis.AxisValue = Math.Min(Math.Max(axis.AxisValue, axis.LowerLimit), axis.UpperLimit);
			}

			/// <summary>
			/// Brings the saved value into the axis limits, when the axis uses them.
			/// </summary>
			private static void CorrectValue2(_Axis axis)
			{
				if (axis.UseLimits)
					axis.SavedValue = Math.Min(Math.Max(axis.SavedValue, axis.LowerLimit), axis.UpperLimit);
			}

			/// <summary>
			/// Builds a separate GDML component document of type Tooling. It holds a fixture with
			/// one light-grey shape: a solid revolved from a profile derived from the tailstock
			/// geometry.
			/// </summary>
			private void CreateQuill(TailstockGeometry tailstockGeometry)
			{
				_dlg.gdmlQuill = new GDML
				{
					Content = new Content
					{
						KeyNode = new MachineComponent(),
						GdmlInfo = new GdmlInfo
						{
							ComponentInfo = new ComponentInfo { ComponentType = ComponentType.Tooling },
							DocumentInfo = new DocumentInfo
							{
								FileId = Guid.NewGuid().ToString(A.j.fx(106342)),
								KeyNode = A.j.fx(6575),
								Application = new Application { Name = Resources.AppName, Version = Build.version.ToString() },
								Title = string.Format(A.j.fx(126737), _dlg.MachineName),
								Summary = A.j.fx(125656) + Path.GetFileName(_dlg.EMSFile),
								Copyright = Settings.Default.Copyright,
								Created = DateTime.Now,
								CreatedBy = new CreatedBy
								{
									Name = Settings.Default.Editor,
									Organization = Settings.Default.Organization
								},
							}
						}
					}
				};

				// KeyNode was set to a MachineComponent just above, so this cast matches.
				var sc = (MachineComponent)_dlg.gdmlQuill.Content.KeyNode;
				var fixture = new Fixture();
				sc.Child = fixture;

				//Geometry
				var scGeometry = new Shape{ Material = new Material(System.Drawing.Color.FromArgb(224,224,224), null, Color.Black, 64, Color.Black, 0)};
				fixture.Children.Add(scGeometry);
				// The solid is rotated 90° about Y.
				scGeometry.Solid = new Solid { Transformation = new Transformation(new SVector3(0, 1, 0), 90) };

				var revolve = new Revolve();
				scGeometry.Solid.Geometry = revolve;
				var diam = tailstockGeometry.BaseDiameter;
				var length = tailstockGeometry.Length;
				// Equals the radius times the cosine of half the grip angle, because
				// GripAngle/360·π is half the angle in radians. For example, grip angle 60 and
				// diameter 40 give cos 30° × 20 ≈ 17.32.
				var clampLength = Math.Cos((tailstockGeometry.GripAngle/360)*Math.PI)*diam/2;

				// The profile runs from the origin along the first coordinate to
				// clampLength+length, up to the radius, then back to clampLength. For example,
				// with length 100 and the values above, the points are (0,0), (117.32,0),
				// (117.32,20) and (17.32,20).
				revolve.Profiles.Add(new Contour
				{
					StartPoint = new SVector2(0, 0),
					Elements = new ObservableCollection<_ProfileElement>
					{
						new Line(  clampLength + length, 0),
						new Line(  clampLength + length, diam / 2),
						new Line( clampLength, diam / 2),
					}
				});
			}

			#endregion Methods
		}
	}
}
#pragma warning restore 1591
