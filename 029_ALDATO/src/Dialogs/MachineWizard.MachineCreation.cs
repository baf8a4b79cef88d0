/*
 * Writes a new machine project to disk from the wizard state in _data. It produces a machine
 * definition GDML file, a controller GDML file and an indented .esprit project XML that names
 * both, then can start the running executable on each file in turn. The machine tree is built one
 * way for milling and another for turning, and solids can be loaded from STL files listed by an
 * EMS setup. Building the machine tree writes full node paths back into _data, and the project's
 * custom data later reads some of them, so the machine file must be built before the project.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using gdml;
using ALDATO.Properties;
using Infragistics.Win.UltraWinExplorerBar;
using EmsReader;
using Form = System.Windows.Forms.Form;
using Gdml = gdml.Nodes.V02_00.GDML;
using Color = System.Drawing.Color;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using Resources = ALDATO.Properties.Resources;
using Station = EspritTNGCustomDataIO.Classes.Station;
using NCOutput = EspritTNGCustomDataIO.Classes.NCOutput;
using GdmlSaver = gdml.IO.GdmlSaver;
using Group = gdml.Nodes.V01_00.Group;
using MachineDefinition = gdml.Nodes.V02_00.MachineDefinition;
using MachineData = gdml.Nodes.V01_00.MachineData;
using Configuration = gdml.Nodes.V01_00.Configuration;
using RotationAxis = gdml.Nodes.V02_00.RotationAxis;
using HolderAdapter = gdml.Nodes.V01_00.HolderAdapter;
using FixtureAdapter = gdml.Nodes.V01_00.FixtureAdapter;
using WorkpieceAdapter = gdml.Nodes.V01_00.WorkpieceAdapter;
using Magazine = gdml.Nodes.V01_00.Magazine;
using FaceMesh = gdml.Nodes.V01_00.FaceMesh;

namespace ALDATO.Dialogs
{
    public partial class MachineWizard : Form
    {
        #region private methods

        /// <summary>
        /// Creates the project and opens the created project
        /// </summary>
        private void CreateFiles()
        {
            // Directory.CreateDirectory also creates any missing parent folders, so a nested new
            // location works.
            if (!Directory.Exists(_data.ProjectLocation))
            {
                Directory.CreateDirectory(_data.ProjectLocation);
            }
            // The summary is saved only when the user asked for it, next to the generated files.
            if(_data.SaveSummary)
            {
                summaryRtf.SaveFile(Path.Combine(_data.ProjectLocation, "MachineSummary.rtf"), RichTextBoxStreamType.RichText);
            }
            var machineFilename = Path.Combine(_data.ProjectLocation, _data.MachineName + ".gdml");
            // This must come before CreateProject: building the milling tree stores
            // HolderAdapterNodeName in _data, and CreateCDMillingTurret uses it as the station
            // node name.
            new GdmlSaver(CreateMachineDefinition()).SaveToFile(ref machineFilename);
            
            
            var controllerFilename = Path.Combine(_data.ProjectLocation, _data.ControllerName + ".gdml");
            var controllerGdml = CreateControllerDefinition();
            var controllerGdmlSaver = new GdmlSaver(controllerGdml);
            // These entries are added after the saver is created but before SaveToFile, so they
            // are written into the controller file. The machine name comes from machineFilename
            // after the machine saver has run, and "Main" matches the configuration name that both
            // machine builders create.
            controllerGdml.Content.GdmlInfo.Add("Machine", Path.GetFileName(machineFilename));
            controllerGdml.Content.GdmlInfo.Add("DefaultConfiguration", "Main");
            controllerGdmlSaver.SaveToFile(ref controllerFilename);

            var projectFilename = Path.Combine(_data.ProjectLocation, _data.ProjectName + ".esprit");
            // The project refers to both files by the names the savers returned.
            var xmlProject = CreateProject(Path.GetFileName(machineFilename), Path.GetFileName(controllerFilename));
            // OmitDuplicates drops repeated namespace declarations when the custom data element is
            // written. The using block disposes the writer, which flushes the file.
            using (var writer = XmlWriter.Create(projectFilename, new XmlWriterSettings { Indent = true, NamespaceHandling = NamespaceHandling.OmitDuplicates }))
                xmlProject.WriteTo(writer);

            // Nothing is launched unless at least one open option is set.
            if (_data.OpenProject || _data.OpenMachine || _data.OpenController)
            {
                // The entry assembly's own executable is started, and one ProcessStartInfo is
                // reused with only Arguments changed per file.
                var psi = new ProcessStartInfo(Assembly.GetEntryAssembly().Location);

                if (_data.OpenProject)
                {
                    // The path is quoted so that a location containing spaces reaches the new
                    // process as one argument.
                    psi.Arguments = string.Format("\"{0}\"", projectFilename);
                    // Process.Start can return null when no new process is started, which the null
                    // check covers. WaitForExit blocks the wizard, so the project, machine and
                    // controller open one after another, each after the previous instance closes.
                    using (var process = Process.Start(psi))
                        process?.WaitForExit();
                }
                if (_data.OpenMachine)
                {
                    psi.Arguments = string.Format("\"{0}\"", machineFilename);
                    using (var process = Process.Start(psi))
                        process?.WaitForExit();
                }
                if (_data.OpenController)
                {
                    psi.Arguments = string.Format("\"{0}\"", controllerFilename);
                    using (var process = Process.Start(psi))
                        process?.WaitForExit();
                }

            }
        }

        /// <summary>
        /// Builds the project XML by filling the template placeholders in order: project name, a
        /// new GUID, the project namespace, machine name, machine file, controller name and
        /// controller file. It then appends generated custom data under the Machine Settings
        /// element.
        /// </summary>
        private XmlDocument CreateProject(string machineFile, string controllerFile)
        {
            var doc = new XmlDocument();
            var namespaceManager = new XmlNamespaceManager(doc.NameTable);
            // The dpt prefix is only for the XPath below, and it must match the namespace passed
            // into the template as placeholder 2.
            namespaceManager.AddNamespace("dpt", "urn:DPTechnology.ProductData.Project");
            namespaceManager.AddNamespace("cd", CustomData.NS);

            // A new GUID is made on every call, so each generated project gets its own identifier.
            doc.LoadXml(string.Format(Resources.ProjectTemplate, _data.ProjectName, Guid.NewGuid(), "urn:DPTechnology.ProductData.Project", _data.MachineName, machineFile, _data.ControllerName, controllerFile));

            var nodeProject = (XmlElement) doc.SelectSingleNode("/dpt:Project/dpt:Machine/dpt:Settings", namespaceManager);
            // When the template lacks the Settings element, the exception stops CreateFiles before
            // the project file is written, but both GDML files are already on disk by then.
            if (nodeProject == null) throw new ApplicationException();
            var cd = CustomData.CreateNew();
            // Milling gets one fixed turret plus fixed feedrate values and no work offset rotation
            // optimization. Turning gets one turret per configured turret entry.
            if (_data.MachineType == MachineType.Milling)
            {
                CreateCDMillingTurret(cd);
                cd.Links.FastFeedrate = 2500;
                cd.Links.FastFeedrateInch = 100;
                cd.WorkOffsetTransformation.OptimizeWorkOffsetRotation = false;
            }
            else
            {
                CreateCDTurningTurrets(cd);
            }
            CreateCDComponentMap(cd);

            // Clearing first means the project holds only the wizard's custom settings, whatever
            // CustomData.CreateNew put there.
            cd.CustomSettings.Clear();
            // Each owner, category, setting and enum constant is copied into new custom data
            // objects in the same order, so the wizard's own objects are not attached to the
            // project data.
            foreach (var owner in _data.CustomSettings)
            {
                var nOwner = new Owner {Name = owner.Name};
                foreach (var category in owner)
                {
                    var nCategory = new Category {Name = category.Name};
                    foreach (var customSetting in category)
                    {
                        var nCustomSetting = new CustomSetting
                                                 {
                                                     Type = customSetting.Type,
                                                     Key = customSetting.Key,
                                                     Caption = customSetting.Caption,
                                                     Description = customSetting.Description,
                                                     CLCode = customSetting.CLCode,
                                                     Visible = customSetting.Visible,
                                                     ReadOnly = customSetting.ReadOnly,
                                                     Default = customSetting.Default,
                                                     DefaultInch = customSetting.DefaultInch,
                                                 };
                        foreach (var constant in customSetting.UserDefinedEnum)
                        {
                            var nConstant = new Constant
                                                {
                                                    Caption = constant.Caption,
                                                    Key = constant.Key,
                                                    Value = constant.Value
                                                };
                            nCustomSetting.UserDefinedEnum.Add(nConstant);
                        }
                        nCategory.Add(nCustomSetting);
                    }
                    nOwner.Add(nCategory);
                }
                cd.CustomSettings.Add(nOwner);
            }

            cd.NCOutputs.Add(new NCOutput{Enable = true});

            // ReadNode creates the element inside doc itself. An element owned by another document
            // could not be appended to nodeProject.
            var cdElement = (XmlElement) doc.ReadNode(cd.GetElement().CreateReader());
            if (cdElement == null) throw new ApplicationException();
            nodeProject.AppendChild(cdElement);

            return doc;
        }

        /// <summary>
        /// Adds one custom data turret per entry in _data.Turrets. A B-axis turret gets a single
        /// automatic station whose tool change axis is the solvable B-axis at position 0. Any other
        /// turret gets NumberOfStations manual stations spread evenly over 360 degrees on the disk
        /// node.
        /// </summary>
        private void CreateCDTurningTurrets(Data data)
        {
            foreach (var turretInfo in _data.Turrets)
            {
                var turret = new Turret
                                 {
                                     Name = turretInfo.Name,
                                     ToolNumberMatchesStationNumber = false
                                 };
                if (turretInfo.Type == TurretType.BAxis)
                {
                    turret.NodeName = turretInfo.BAxisNodeName;
                    var station = new Station
                                      {
                                          Number = 1,
                                          NodeName = turretInfo.ToolHolderNodeName,
                                          ToolChange = {Automatic = true}
                                      };
                    turret.Stations.Add(station);
                    station.ToolChange.ToolChangeAxes.Add(new ToolChangeAxis
                                                              {
                                                                  NodeName = turretInfo.BAxisNodeName,
                                                                  Position = 0,
                                                                  Solvable = true
                                                              });
                }
                else
                {
                    turret.NodeName = turretInfo.DiskNodeName;
                    // For example, 8 stations give 45 degrees. With zero stations the double
                    // division yields infinity, but the loop then adds no stations.
                    var angle = (360.0/turretInfo.NumberOfStations);
                    for (int i = 0; i < turretInfo.NumberOfStations; i++)
                    {
                        var station = new Station
                                          {
                                              Number = i + 1,
                                              NodeName = string.Format("{0}/Stationen/Station{1}/Werkzeughalter:{2}", turretInfo.DiskNodeName, turretInfo.Index, i + 1),
                                              ToolChange = { Automatic = false }
                                          };
                        turret.Stations.Add(station);
                        // Position is the negative station angle scaled by the integer value of
                        // Direction. With 8 stations and a Direction value of 1, station 3 (i = 2)
                        // sits at -90.
                        station.ToolChange.ToolChangeAxes.Add(new ToolChangeAxis
                                                                  {
                                                                      NodeName = turretInfo.DiskNodeName,
                                                                      Position = (i*-angle) * (int) (turretInfo.Direction),
                                                                      Solvable = false
                                                                  });
                    }
                }
                data.Turrets.Add(turret);
            }
        }

        private void CreateCDComponentMap(Data data)
        {
            // In milling mode the component map uses fixed node names. In lathe mode it uses the
            // spindle and turret node names gathered for each entry.
            if (_data.MachineType == MachineType.Milling)
            {
                data.ComponentMap.Add(new ComponentNode{Type = "SPINDLE", NodeName = "Maschine/Achsen//Hauptspindel"});
                data.ComponentMap.Add(new ComponentNode{Type = "TURRET", NodeName = "Maschine/Achsen/Spindelstockfix"});

            }
            else
            {
                foreach (var spindleInfo in _data.Spindles)
                {
                    // Spindles are listed first and then turrets, each in list order, using node
                    // names already held in the info objects.
                    data.ComponentMap.Add(new ComponentNode { Type = "SPINDLE", NodeName = spindleInfo.NodeName });
                }
                foreach (var turretInfo in _data.Turrets)
                {
                    data.ComponentMap.Add(new ComponentNode { Type = "TURRET", NodeName = turretInfo.TurretNodeName });
                }
            }
        }

        /// <summary>
        /// Builds the single milling turret. Its node path starts at a fixed base and gets "/Name"
        /// appended for each head axis in order, so head axes X and Y give
        /// "Maschine/Achsen/Spindelstockfix/X/Y". The only station points at the holder adapter
        /// stored by CreateMillingMachine. Each rotary head axis becomes a solvable tool change
        /// axis, while linear axes are skipped and no positions are set.
        /// </summary>
        private void CreateCDMillingTurret(Data data)
        {
            var turret = new Turret
                             {
                                 Name = "DP_MillTurn_Turret",
                                 NodeName = "Maschine/Achsen/Spindelstockfix",
                                 ToolNumberMatchesStationNumber = false
                             };
            foreach (var headAxis in _data.MillingAxes.Head)
            {
                turret.NodeName += string.Format("/{0}", headAxis.Name);
            }
            var station = new Station
                              {
                                  Number = 1,
                                  NodeName = _data.MillingAxes.HolderAdapterNodeName,
                                  ToolChange = { Automatic = true }
                              };
            turret.Stations.Add(station);
            foreach (var rotaryAxis in _data.MillingAxes.Head.Where(headAxis => headAxis.Kind == AxisKind.Rotary))
            {
                var axis = new ToolChangeAxis
                               {
                                   NodeName = rotaryAxis.AxisNodeName,
                                   Solvable = true
                               };
                station.ToolChange.ToolChangeAxes.Add(axis);
            }
            data.Turrets.Add(turret);
        }

        /// <summary>
        /// Creates a GDML document with a machine definition key node and fills it with the milling
        /// or turning tree, depending on MachineType.
        /// </summary>
        private Gdml CreateMachineDefinition()
        {
            var gdml = CreateGDML(global::gdml.Nodes.V02_00.KeyNode.MachineDefinition);
            if (_data.MachineType == MachineType.Milling)
            {
                CreateMillingMachine(gdml);
            }
            else
            {
                CreateTurningMachine(gdml);
            }
            return gdml;
        }

        private void CreateMillingMachine(Gdml gdml)
        {
            // The guard rejects a null document, null content, or a key node that is not a machine
            // definition.
            var machineDef = gdml?.Content?.KeyNode as MachineDefinition;
            if (machineDef == null)
                throw new InvalidOperationException();

            var machine = machineDef.Machine;
            // MachineData is replaced by a new instance that holds one "Main" configuration, whose
            // CollisionData later receives the obstacles.
            var machineData = machineDef.MachineData = new MachineData();

            var configuration = new Configuration {ConfigurationName = "Main"};
            machineData.Configuration.Add(configuration);

            // The milling tree is Machine/Main with Ram, DP_MillTurn_Turret (head axes, spindle,
            // WorkpieceSetup/HolderAdapter), Table (table axes, SetupGroup with fixture and
            // workpiece adapters), Clampings and ToolMagazine.
            var machineNode = new Group {NodeName = "Machine"};
            machine.Child = machineNode;
            var main = new Group { NodeName = "Main"};
            machineNode.Children.Add(main);
            var ram = new Group { NodeName = "Ram"};
            main.Children.Add(ram);
            var turretGroup = new Group { NodeName = "DP_MillTurn_Turret" };
            main.Children.Add(turretGroup);
            // The group that AddAxesToGroup returns for the head axes is where the spindle is
            // attached.
            var headGroup = AddAxesToGroup(turretGroup, _data.MillingAxes.Head);
            var spindle = new RotationAxis();
            SetAxisValues(_data.MillingAxes.Spindle.SpindleAxis, spindle);
            SetSpindleValues(_data.MillingAxes.Spindle, spindle);
            headGroup.Children.Add(spindle);
            // The visualizer name uses spindle.NodeName, so it must be built after SetAxisValues
            // and SetSpindleValues have filled the spindle.
            var velocityAccelerationVisualizer = new Group { NodeName = string.Format("VelocityAccelerationVisualizer{0}", spindle.NodeName) };
            spindle.Children.Add(velocityAccelerationVisualizer);
            _data.MillingAxes.Spindle.NodeName = spindle.FullNodeName;

            var workpieceSetup = new Group()
            {
                NodeName = "WorkpieceSetup"
            };
            spindle.Children.Add(workpieceSetup);

            var holderAdapter = new HolderAdapter { NodeName = "HolderAdapter" };
            workpieceSetup.Children.Add(holderAdapter);
            // CreateCDMillingTurret reads this value as its station node name, which is why the
            // machine definition is built before the project.
            _data.MillingAxes.HolderAdapterNodeName = holderAdapter.FullNodeName;

            var tableGroup = new Group {NodeName = "Table" };
            main.Children.Add(tableGroup);
            // The table axes are handled the same way as the head axes. The setup group hangs from
            // the returned group, and its adapters' full paths are stored back into _data.
            var tableSetup = AddAxesToGroup(tableGroup, _data.MillingAxes.Table);
            var setupGroup = new Group { NodeName = "SetupGroup" };
            tableSetup.Children.Add(setupGroup);
            _data.MillingAxes.TableSetupGroupNodeName = setupGroup.FullNodeName;
            var fixtureAdapter = new FixtureAdapter{NodeName = "FixtureAdapter"};
            setupGroup.Children.Add(fixtureAdapter);
            _data.MillingAxes.FixtureAdapterNodeName = fixtureAdapter.FullNodeName;
            var workpieceAdapter = new WorkpieceAdapter{NodeName = "WorkpieceAdapter"};
            setupGroup.Children.Add(workpieceAdapter);
            _data.MillingAxes.WorkpieceAdapterNodeName = workpieceAdapter.FullNodeName;
            var clampings = new Group { NodeName = "Clampings" };
            main.Children.Add(clampings);

            var magazine = new Magazine { NodeName = "ToolMagazine" };
            main.Children.Add(magazine);

            // Obstacles for both the head and the table axes go into the "Main" configuration's
            // collision data, relative to the Ram path.
            AddObstacles(ram.FullNodeName, configuration.CollisionData, _data.MillingAxes.Head);
            AddObstacles(ram.FullNodeName, configuration.CollisionData, _data.MillingAxes.Table);

            // EMS solids are optional, and for milling they are placed under Ram.
            if(_data.EmsMachineSetup != null)
            {
                AddEmsSolids(ram, _data.EmsMachineSetup);
            }
        }

        /// <summary>
        /// Builds the turning tree as Machine/Main with a Components group. It creates, in order,
        /// every turret, every spindle, the tailstock, each steady rest, and then the bar feeder
        /// and part catcher when present. EMS solids, when present, go into Components. One
        /// kinematic visualizer group is added per turret, and a ToolMagazine is added only if some
        /// turret is a B-axis turret.
        /// </summary>
        private void CreateTurningMachine(Gdml gdml)
        {
            var machineDef = gdml?.Content?.KeyNode as MachineDefinition;
            if (machineDef == null)
                throw new InvalidOperationException();

            var machine = machineDef.Machine;
            var machineData = machineDef.MachineData = new MachineData();

            var configuration = new Configuration { ConfigurationName = "Main" };
            machineData.Configuration.Add(configuration);

            var machineNode = new Group { NodeName = "Machine" };
            machine.Child = machineNode;
            var main = new Group { NodeName = "Main" };
            machineNode.Children.Add(main);
            var components = new Group { NodeName = "Components" };
            main.Children.Add(components);

            foreach (var turretInfo in _data.Turrets)
            {
                CreateTurret(configuration, main, components, turretInfo);
            }
            foreach(var spindleInfo in _data.Spindles)
            {
                CreateSpindle(configuration, main, components, spindleInfo);
            }
            CreateTailstock(main, _data.TailstockInfo);

            foreach(var steadyRest in _data.SteadyRests)
            {
                CreateSteadyRest(main, steadyRest);
            }

            var barFeederInfo = _data.BarFeederInfo;
            if(barFeederInfo != null)
            {
                CreateBarFeeder(main, barFeederInfo);
            }

            var partCatcherInfo = _data.PartCatcherInfo;
            if(partCatcherInfo != null)
            {
                CreatePartCatcher(main, partCatcherInfo);
            }

            if(_data.EmsMachineSetup != null)
            {
                AddEmsSolids(components, _data.EmsMachineSetup);   
            }

            foreach(var turretInfo in _data.Turrets)
            {
                // The name uses the turret Index, so Index 2 gives "KinematicVisualizer_T2".
                var kinematicVisualizerGroup = new Group() { NodeName = string.Format("KinematicVisualizer_T{0}", turretInfo.Index)};
                main.Children.Add(kinematicVisualizerGroup);
            }
            if (_data.Turrets.Any(turret => turret.Type == TurretType.BAxis))
            {
                var magazine = new Magazine { NodeName = "ToolMagazine" };
                main.Children.Add(magazine);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of the setup. A setup that is neither the lathe nor the
        /// mill type adds no solids.
        /// </summary>
        private void AddEmsSolids(gdml.Nodes.V01_00.Group group, MachineSetup machineSetup)
        {
            LatheMachineSetup latheMachineSetup;
            if((latheMachineSetup = machineSetup as LatheMachineSetup) != null)
            {
                AddEmsSolids(group, latheMachineSetup);
            }
            MillMachineSetup millMachineSetup;
            if((millMachineSetup = machineSetup as MillMachineSetup) != null)
            {
                AddEmsSolids(group, millMachineSetup);
            }
        }

        /// <summary>
        /// Adds lathe solids in this order: base, spindles, turrets, steady rests, then tailstock.
        /// Null spindle, turret or steady rest arrays count as empty and a null tailstock is
        /// skipped, but MachineBase is read without a check, so it must be present.
        /// </summary>
        private void AddEmsSolids(gdml.Nodes.V01_00.Group group, LatheMachineSetup lathe)
        {
            AddSolids(group, lathe.Machine.Assembly.MachineBase.Solids);

            var latheSpindles = lathe.Machine.Assembly.Spindles ?? new LatheSpindle[0];
            foreach(var latheSpindle in latheSpindles)
            {
                AddSolids(group, latheSpindle.Solids);
            }

            var latheTurrets = lathe.Machine.Assembly.Turrets ?? new LatheTurret[0];
            foreach(var latheTurret in latheTurrets)
            {
                AddSolids(group, latheTurret.Solids);
            }

            var steadyRests = lathe.Machine.Assembly.SteadyRests ?? new LatheSteadyRest[0];
            foreach(var latheSteadyRest in steadyRests)
            {
                AddSolids(group, latheSteadyRest.Solids);
            }

            var latheTailstock = lathe.Machine.Assembly.Tailstock;
            if(latheTailstock != null)
                AddSolids(group, latheTailstock.Solids);
        }

        /// <summary>
        /// The base, table and head are all read without null checks, so a mill setup must have
        /// each of them.
        /// </summary>
        private void AddEmsSolids(gdml.Nodes.V01_00.Group group, MillMachineSetup mill)
        {
            AddSolids(group, mill.Machine.Assembly.MachineBase.Solids);

            AddSolids(group, mill.Machine.Assembly.Table.Solids);
            AddSolids(group, mill.Machine.Assembly.Head.Solids);
        }

        /// <summary>
        /// Works in two passes. The first pass counts how often each sanitized name occurs. The
        /// second pass adds a shape for each solid whose STL file exists, numbering names that
        /// occur more than once. For example, "Cover", "Cover" and "Door" become "Cover1", "Cover2"
        /// and "Door".
        /// </summary>
        private void AddSolids(gdml.Nodes.V01_00.Group group, IList<EmsReader.Solid> solids)
        {
            var counter = new Dictionary<string, Counter>();
            // An array is used as is and any other list is copied, so both passes walk the same
            // sequence.
            var solidArray = solids as EmsReader.Solid[] ?? solids.ToArray();
            foreach(var solid in solidArray)
            {
                var name = CheckNodeName(solid.Name);
                
                Counter count;
                // Max holds the number of occurrences of a name and N the last suffix handed out,
                // which starts at 0.
                if(counter.TryGetValue(name, out count))
                {
                    count.Max++;
                }
                else
                {
                    counter[name] = new Counter
                    {
                        Max = 1,
                        N = 0
                    };
                }
            }

            foreach(var solid in solidArray)
            {
                // A solid whose STL file does not exist is silently skipped, and its name count is
                // not consumed.
                if(File.Exists(solid.StlFileName))
                {
                    FaceMesh geometry = new FaceMesh();
                    BrateTor.BSInfo info;
                    // The mesh is read in the unit stored in _data.EmsUnit.
                    geometry.LoadSTL(solid.StlFileName, _data.EmsUnit, out info);
                    geometry.EdgeAngle = 18;

                    gdml.Nodes.V01_00.Solid gdmlsolid = new gdml.Nodes.V01_00.Solid
                    {
                        Geometry = geometry
                    };

                    // A nonzero alpha is inverted into a transparency value: A = 200 gives 55 and
                    // A = 255 gives 0. A = 0 also gives 0.
                    byte transparency = (byte)(solid.Color.A != 0 ? 255 - solid.Color.A : 0);
                    var shape = new gdml.Nodes.V01_00.Shape
                    {
                        Solid = gdmlsolid,
                        Material = new gdml.Nodes.V01_00.Material(Color.FromArgb(solid.Color.R, solid.Color.G, solid.Color.B), null, Color.Black, 0, Color.Black, transparency)
                    };

                    var name = CheckNodeName(solid.Name);
                    var count = counter[name];
                    // Only duplicated names get a suffix. The prefix increment makes the first
                    // duplicate "Name1" rather than "Name0".
                    if(count.Max > 1)
                    {
                        name = name + ++count.N;
                    }
                    // If the NodeName setter rejects the name with InvalidOperationException, the
                    // STL file name without its extension is used instead. That name is not
                    // checked against the duplicate counts.
                    try
                    {
                        shape.NodeName = name;
                    }
                    catch(InvalidOperationException)
                    {
                        shape.NodeName = Path.GetFileNameWithoutExtension(solid.StlFileName);
                    }

                    group.Children.Add(shape);
                }
            }
        }

        /// <summary>
        /// Colons become underscores, so "Base:1" becomes "Base_1". Both passes of AddSolids call
        /// this, so the dictionary keys match. A null name would throw.
        /// </summary>
        private string CheckNodeName(string solidName)
        {
            return solidName.Replace(':', '_');
        }

        /// <summary>
        /// Adds a PartCatcher group with an empty Shape child under the given group, and stores the
        /// group's full path in the info object.
        /// </summary>
        private void CreatePartCatcher(Group groupAssembly, PartCatcherInfo partCatcherInfo)
        {
            var group1 = new Group { NodeName = "PartCatcher" };
            groupAssembly.Children.Add(group1);
            partCatcherInfo.PartCatcherNodeName = group1.FullNodeName;

            var shape = new Group { NodeName = "Shape" };
            group1.Children.Add(shape);

        }
        #endregion
    }
}
