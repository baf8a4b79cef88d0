// Stand-in for the native EMS file library's records (the EmsData structures its parser fills
// and the SpindleLocationType it reports). Plain unmanaged structs that the reader walks by
// pointer; whoever builds them owns their memory.

namespace Enums
{
    /// <summary>Where a jaw solid sits; None for every solid that is no jaw.</summary>
    internal enum SpindleLocationType
    {
        None,
        Main,
        Sub,
    }
}

namespace EmsData
{
    internal struct Point3
    {
        public double X;
        public double Y;
        public double Z;
    }

    /// <summary>A native array: Count items starting at Items.</summary>
    internal unsafe struct Vector<T> where T : unmanaged
    {
        public T* Items;
        public int Count;
    }

    internal unsafe struct SolidVector
    {
        public MachineSolid* Items;
        public int Count;
    }

    internal unsafe struct MachineSolid
    {
        public char* Name;
        public char* StlFileName;
        public int Argb;
        /// <summary>Index of the axis in its component's axis list that moves the solid; -1 for none.</summary>
        public int AxisIndex;
        public bool IsSuppressed;
        public bool IsCollisionIgnored;
        public Enums.SpindleLocationType SpindleLocation;
        /// <summary>Number of the tool station the solid belongs to; 0 for none.</summary>
        public int StationIndex;
    }

    internal unsafe struct MachineAxis
    {
        public char* Name;
        public int AxisType;
        public Point3 Direction;
        public Point3 Position;
        public bool UseLimit;
        public double Minimum;
        public double Maximum;
        public int Orientation;
    }

    internal struct ToolStation
    {
        public int Number;
        public Point3 ToolPosition;
        public bool IsAutomaticToolChanger;
        public double ToolChangeAngle1;
    }

    internal unsafe struct LatheTurret
    {
        public char* Name;
        public int Number;
        public SolidVector Solids;
        public Vector<MachineAxis> Axes;
        public Vector<ToolStation> Stations;
        public Point3 HomePosition;
        public double RapidFeedrate;
    }

    internal unsafe struct LatheSpindle
    {
        public char* Name;
        public int Number;
        public SolidVector Solids;
        public Vector<MachineAxis> Axes;
        public Point3 HomePosition;
        public double RapidFeedrate;
        public int SpindleType;
        public int Direction;
        public int Orientation;
    }

    internal struct LatheTailstock
    {
        public SolidVector Solids;
        public Vector<MachineAxis> Axes;
        public Point3 HomePosition;
        public int TailstockType;
        public double Length;
        public double BaseDiameter;
        public double GripDiameter;
        public double GripAngle;
    }

    internal unsafe struct LatheSteadyRest
    {
        public char* Name;
        public int Number;
        public SolidVector Solids;
        public Vector<MachineAxis> Axes;
        public Point3 HomePosition;
        public int SteadyRestType;
        public double RapidFeedrate;
        public double OrientationAngle;
    }

    internal struct MillHead
    {
        public SolidVector Solids;
        public Vector<MachineAxis> Axes;
        public Vector<ToolStation> Stations;
        public Point3 HomePosition;
        public double RapidFeedrate;
    }

    internal struct MillTable
    {
        public SolidVector Solids;
        public Vector<MachineAxis> Axes;
    }

    internal struct Project
    {
        public int NcOutputUnit;
        public int NcOutputCoordinateMode;
        public int NcOffsetSimulation;
        public int AxialFeedrateMode;
        public int RtcpCoordinateMode;
        public int RotaryRetractPosition;
        public double RotaryClearance;
        /// <summary>Mill setups.</summary>
        public int FromToolChangeMovement;
        /// <summary>Lathe setups.</summary>
        public Vector<int> FromToolChangeMovements;
    }

    /// <summary>One read file. SetupType tells which of the lathe or mill fields hold data.</summary>
    internal unsafe struct MachineSetup
    {
        public int SetupType;
        public int Unit;
        public Point3 Origin;
        public Project Project;
        public SolidVector BaseSolids;
        // Lathe
        public Vector<LatheTurret> Turrets;
        public Vector<LatheSpindle> Spindles;
        public Vector<LatheSteadyRest> SteadyRests;
        /// <summary>Null when the lathe has no tailstock.</summary>
        public LatheTailstock* Tailstock;
        /// <summary>Index into Spindles; -1 for none.</summary>
        public int LiveSpindle;
        // Mill
        public MillHead Head;
        public MillTable Table;
        public int SpindleMaximumRpm;
        public int ToolHolder;
    }
}
