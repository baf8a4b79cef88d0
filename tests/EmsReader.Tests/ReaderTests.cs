/*
 * Builds native machine-setup records in unmanaged memory, hands them to NativeMethods.Feed under
 * a fresh .ems file name and checks what Reader.Read maps them to. The helpers allocate each
 * value, vector and string with Marshal's HGlobal calls and fill the pointer-based EmsData
 * structs. Read ties these steps together for one setup. The cases cover input that Read answers
 * with null, a full lathe, a mill, and the removal of a setup's STL files when the setup is
 * disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using EmsReader;
using EmsReader.Export;
using Xunit;

namespace EmsReader.Tests
{
    /// <summary>
    /// Reads through the native stand-in, fed with records each test builds itself.
    /// </summary>
    public unsafe class ReaderTests
    {
        /// <summary>
        /// Copies value into a block of its own size, for fields that point to one record and for
        /// the setup handed to Feed.
        /// </summary>
        private static T* New<T>(T value) where T : unmanaged
        {
            var p = (T*)Marshal.AllocHGlobal(sizeof(T));
            *p = value;
            return p;
        }

        private static EmsData.Vector<T> Vec<T>(params T[] items) where T : unmanaged
        {
            // At least one item is allocated, so an empty vector still gets a real block while
            // Count stays 0.
            var p = (T*)Marshal.AllocHGlobal(sizeof(T) * Math.Max(1, items.Length));
            for (int i = 0; i < items.Length; i++)
                p[i] = items[i];
            return new EmsData.Vector<T> { Items = p, Count = items.Length };
        }

        /// <summary>
        /// SolidVector is its own type with the same Items and Count fields, so the generic
        /// vector's two fields are copied over.
        /// </summary>
        private static EmsData.SolidVector Solids(params EmsData.MachineSolid[] items)
        {
            var v = Vec(items);
            return new EmsData.SolidVector { Items = v.Items, Count = v.Count };
        }

        /// <summary>
        /// The text is copied as UTF-16, matching the char pointers the records hold.
        /// </summary>
        private static char* Str(string text) => (char*)Marshal.StringToHGlobalUni(text);

        private static EmsData.Point3 P(double x, double y, double z) => new EmsData.Point3 { X = x, Y = y, Z = z };

        /// <summary>
        /// The STL name defaults to the solid name plus .stl and the axis index to -1. 0x80102030
        /// is above int.MaxValue, hence the unchecked cast; it decodes to alpha 128, red 0x10,
        /// green 0x20 and blue 0x30.
        /// </summary>
        private static EmsData.MachineSolid Solid(string name, string stl = null, int axisIndex = -1) =>
            new EmsData.MachineSolid { Name = Str(name), StlFileName = Str(stl ?? name + ".stl"), Argb = unchecked((int)0x80102030), AxisIndex = axisIndex };

        /// <summary>
        /// Every axis gets direction (1,0,0), position (0,5,7) and limits -10 to 250, so the lathe
        /// test can check these values on any axis.
        /// </summary>
        private static EmsData.MachineAxis Axis(string name, EMachineAxis type, ECoordAxis orientation = ECoordAxis.X) =>
            new EmsData.MachineAxis { Name = Str(name), AxisType = (int)type, Direction = P(1, 0, 0), Position = P(0, 5, 7), UseLimit = true, Minimum = -10, Maximum = 250, Orientation = (int)orientation };

        private static MachineSetup Read(EmsData.MachineSetup setup)
        {
            // A new GUID name keeps each fed setup apart from the others in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ems");
            NativeMethods.Feed(file, New(setup));
            // Disposing the reader leaves the returned setup's STL files in place; only the
            // setup's own Dispose removes them, as the last test shows.
            using (var reader = new Reader())
                return reader.Read(file);
        }

        [Fact]
        public void Read_RefusesFilesItCannotRead()
        {
            // Plain text in a real file is not a setup, and Read answers with null rather than
            // throwing.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "not a machine setup");
            using (var reader = new Reader())
                Assert.Null(reader.Read(file));

            // A file of a setup kind other than lathe or mill is refused the same way.
            Assert.Null(Read(new EmsData.MachineSetup { SetupType = (int)EMachineSetup.Unknown }));
        }

        [Fact]
        public void Read_MapsLathe()
        {
            // A tool-station solid (StationIndex 3) and a jaw solid (SpindleLocation Main), added
            // to the base solids to be filtered out.
            var station = new EmsData.MachineSolid { Name = Str("Holder"), StationIndex = 3 };
            var jaw = new EmsData.MachineSolid { Name = Str("Jaw"), SpindleLocation = Enums.SpindleLocationType.Main };
            var native = new EmsData.MachineSetup
            {
                SetupType = (int)EMachineSetup.Lathe,
                Unit = (int)EUnit.Metric,
                Origin = P(1, 2, 3),
                BaseSolids = Solids(Solid("Bed"), station, jaw),
                Turrets = Vec(new EmsData.LatheTurret
                {
                    Name = Str("T1"), Number = 1, HomePosition = P(100, 0, 300), RapidFeedrate = 12000,
                    Solids = Solids(Solid("Disc", axisIndex: 1)),
                    Axes = Vec(Axis("X1", EMachineAxis.TurnedAxis), Axis("I1", EMachineAxis.Spindle)),
                    Stations = Vec(new EmsData.ToolStation { Number = 1, ToolPosition = P(10, 0, 20), ToolChangeAngle1 = 0, IsAutomaticToolChanger = true },
                                   new EmsData.ToolStation { Number = 2, ToolPosition = P(11, 0, 21), ToolChangeAngle1 = 30 }),
                }),
                Spindles = Vec(new EmsData.LatheSpindle
                {
                    Name = Str("Main"), Number = 1, HomePosition = P(0, 0, 50), RapidFeedrate = 5000,
                    SpindleType = (int)ESpindleType.Headstock, Direction = (int)ESpindleDirection.CounterClockwise, Orientation = (int)ESpindleOrientation.Turned,
                    Solids = Solids(Solid("Chuck")), Axes = Vec(Axis("Z1", EMachineAxis.TurnedAxis, ECoordAxis.Z)),
                }),
                SteadyRests = Vec(new EmsData.LatheSteadyRest { Name = Str("R1"), Number = 4, Solids = Solids(Solid("Rest")), Axes = Vec<EmsData.MachineAxis>(), OrientationAngle = 90 }),
                Tailstock = New(new EmsData.LatheTailstock { Solids = Solids(Solid("Quill")), Axes = Vec(Axis("W", EMachineAxis.TurnedAxis)), Length = 80, BaseDiameter = 40, GripAngle = 60 }),
                LiveSpindle = 0,
                Project = new EmsData.Project
                {
                    NcOffsetSimulation = (int)ENcOffsetSimulation.NC,
                    AxialFeedrateMode = (int)EAxialFeedrateMode.PerRevolution,
                    FromToolChangeMovements = Vec((int)EFromToolChangeMovement.XYthenZ),
                },
            };

            // A lathe setup type yields a LatheMachineSetup; the cast fails the test for any other
            // type.
            var setup = Assert.IsType<LatheMachineSetup>(Read(native));
            Assert.Equal(EMachineSetup.Lathe, setup.SetupType);
            Assert.Equal(EUnit.Metric, setup.Unit);
            var assembly = setup.Machine.Assembly;
            Assert.Equal(3.0, setup.Machine.Origin.Z);

            // Tool-station and jaw solids are no machine geometry.
            Assert.Equal(new[] { "Bed" }, assembly.MachineBase.Solids.Select(s => s.Name));

            var turret = Assert.Single(assembly.Turrets);
            Assert.Equal(("T1", 1, 300.0, 12000.0), (turret.Name, turret.Number, turret.HomePosition.Z, turret.RapidFeedrate));
            Assert.Equal(new[] { EMachineAxis.TurnedAxis, EMachineAxis.Spindle }, turret.Axes.Select(a => a.AxisType).ToArray());
            var x = turret.Axes[0];
            // These values come from the Axis helper: limits -10 and 250, direction X 1, position
            // Y 5.
            Assert.Equal(("X1", true, -10.0, 250.0, 1.0, 5.0), (x.Name, x.UseLimit, x.Minimum, x.Maximum, x.Direction.X, x.Position.Y));
            Assert.Equal(new[] { 1, 2 }, turret.Stations.Select(s => s.Number));
            // The second station keeps its 30 degree angle, and IsAutomaticToolChanger, never set,
            // reads as false.
            Assert.Equal((30.0, 21.0, false), (turret.Stations[1].ToolChangeAngle1, turret.Stations[1].ToolPosition.Z, turret.Stations[1].IsAutomaticToolChanger));
            Assert.True(turret.Stations[0].IsAutomaticToolChanger);

            var disc = Assert.Single(turret.Solids);
            // Disc.stl comes from the helper's default and axis index 1 is carried over;
            // suppression and collision flags read as false.
            Assert.Equal(("Disc", "Disc.stl", 1, false, false), (disc.Name, disc.StlFileName, disc.AxisIndex, disc.IsSupressed, disc.IsCollisionIgnored));
            // The colour is decoded from the helper's Argb 0x80102030.
            Assert.Equal((128, 0x10, 0x20, 0x30), ((int)disc.Color.A, (int)disc.Color.R, (int)disc.Color.G, (int)disc.Color.B));

            var spindle = Assert.Single(assembly.Spindles);
            // LiveSpindle 0 is an index into Spindles, so the live spindle is the very object in
            // that list.
            Assert.Same(spindle, assembly.LiveSpindle);
            Assert.Equal(("Main", ESpindleType.Headstock, ESpindleDirection.CounterClockwise, ESpindleOrientation.Turned, 50.0),
                (spindle.Name, spindle.SpindleType, spindle.Direction, spindle.Orientation, spindle.HomePosition.Z));
            Assert.Equal(ECoordAxis.Z, spindle.Axes.Single().Orientation);
            Assert.Equal("Chuck", spindle.Solids.Single().Name);

            var rest = Assert.Single(assembly.SteadyRests);
            // The native OrientationAngle lands in OrientrationAngle, spelled as it stands.
            Assert.Equal(("R1", 4, 90.0, "Rest"), (rest.Name, rest.Number, rest.OrientrationAngle, rest.Solids.Single().Name));

            Assert.Equal((80.0, 40.0, 60.0), (assembly.Tailstock.Geometry.Length, assembly.Tailstock.Geometry.BaseDiameter, assembly.Tailstock.Geometry.GripAngle));
            Assert.Equal("W", assembly.Tailstock.Axes.Single().Name);

            Assert.Equal(ENcOffsetSimulation.NC, setup.Project.NcOffsetSimulation);
            Assert.Equal(EAxialFeedrateMode.PerRevolution, setup.Project.AxialFeedrateMode);
            // The native vector of ints becomes the list of enum values.
            Assert.Equal(new[] { EFromToolChangeMovement.XYthenZ }, setup.Project.FromToolChangeMovements.ToArray());
        }

        [Fact]
        public void Read_MapsMill()
        {
            var native = new EmsData.MachineSetup
            {
                SetupType = (int)EMachineSetup.Mill,
                SpindleMaximumRpm = 12000,
                ToolHolder = (int)EToolHolder.HSK63,
                BaseSolids = Solids(Solid("Frame")),
                Head = new EmsData.MillHead
                {
                    HomePosition = P(0, 0, 400), RapidFeedrate = 30000,
                    Solids = Solids(Solid("Ram", axisIndex: 0), new EmsData.MachineSolid { Name = Str("Holder"), StationIndex = 1 }),
                    Axes = Vec(Axis("Z", EMachineAxis.MilledAxis, ECoordAxis.Z)),
                    Stations = Vec(new EmsData.ToolStation { Number = 1, ToolPosition = P(0, 0, 300), IsAutomaticToolChanger = true }),
                },
                Table = new EmsData.MillTable
                {
                    Solids = Solids(Solid("Table", axisIndex: 1)),
                    Axes = Vec(Axis("X", EMachineAxis.MilledAxis), Axis("C", EMachineAxis.MilledRotationalAxis)),
                },
                Project = new EmsData.Project { RtcpCoordinateMode = (int)ERtcpCoordinateMode.RTCPOnTOP, NcOutputCoordinateMode = (int)ENcOutputCoordinateMode.ModeRef },
            };

            // A mill setup type yields a MillMachineSetup.
            var setup = Assert.IsType<MillMachineSetup>(Read(native));
            var machine = setup.Machine;
            Assert.Equal(EMachineSetup.Mill, setup.SetupType);
            Assert.Equal((12000, EToolHolder.HSK63), (machine.SpindleMaximumRPM, machine.ToolHolder));
            Assert.Equal("Frame", machine.Assembly.MachineBase.Solids.Single().Name);

            var head = machine.Assembly.Head;
            Assert.Equal((400.0, 30000.0), (head.HomePosition.Z, head.RapidFeedrate));
            // The holder solid with StationIndex 1 is left out, as in the lathe case.
            Assert.Equal("Ram", head.Solids.Single().Name);
            Assert.Equal("Z", head.Axes.Single().Name);
            Assert.Equal((1, 300.0, true), (head.Stations[0].Number, head.Stations[0].ToolPosition.Z, head.Stations[0].IsAutomaticToolChanger));

            var table = machine.Assembly.Table;
            Assert.Equal(new[] { EMachineAxis.MilledAxis, EMachineAxis.MilledRotationalAxis }, table.Axes.Select(a => a.AxisType).ToArray());
            Assert.Equal(1, table.Solids.Single().AxisIndex);

            Assert.Equal(ERtcpCoordinateMode.RTCPOnTOP, setup.Project.RtcpCoordinateMode);
            Assert.Equal(ENcOutputCoordinateMode.ModeRef, setup.Project.NcOutputCoordinateMode);
            // No movement is set in the native project, yet the mill project reads XYthenZ.
            Assert.Equal(EFromToolChangeMovement.XYthenZ, setup.Project.FromToolChangeMovement);
        }

        [Fact]
        public void Dispose_RemovesTheSetupsStlFiles()
        {
            // Real temp files serve as STL names so that their removal can be observed.
            string bed = Path.GetTempFileName(), quill = Path.GetTempFileName();
            var setup = Read(new EmsData.MachineSetup
            {
                SetupType = (int)EMachineSetup.Lathe,
                BaseSolids = Solids(Solid("Bed", bed)),
                Tailstock = New(new EmsData.LatheTailstock { Solids = Solids(Solid("Quill", quill)) }),
                LiveSpindle = -1,
            });
            Assert.True(File.Exists(bed) && File.Exists(quill));

            // Deletes the STL files of both the base solid and the tailstock solid.
            setup.Dispose();

            Assert.False(File.Exists(bed));
            Assert.False(File.Exists(quill));
        }
    }
}
