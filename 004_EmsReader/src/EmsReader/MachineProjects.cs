using System.Collections.Generic;
using System.Linq;

namespace EmsReader
{
    /// <summary>
    /// LatheMachine class.
    /// </summary>
    public class LatheMachine
    {
        private LatheAssembly m_machine_assembly;
        private Point3 m_machine_origin;

        /// <summary>
        /// Internal, so only this library creates machines and fills Assembly and Origin through
        /// the internal setters.
        /// </summary>
        internal LatheMachine()
        {
            // Assembly stays null until it is set, so callers must check it before use. Origin
            // keeps its type's default until set.
            m_machine_assembly = null;
        }

        #region Properties

        /// <summary>
        /// The machine's assemblies.
        /// </summary>
        public LatheAssembly Assembly
        {
            get { return m_machine_assembly; }
            internal set { m_machine_assembly = value; }
        }

        /// <summary>
        /// The machines fixed origin.
        /// </summary>
        public Point3 Origin
        {
            get { return m_machine_origin; }
            internal set { m_machine_origin = value; }
        }
        #endregion // Properties
    }

    /// <summary>
    /// Project class.
    /// </summary>
    public abstract class Project
    {
        private ENcOutputUnit m_nc_output_unit;
        private ENcOutputCoordinateMode m_nc_output_coordinate_mode;
        private ENcOffsetSimulation m_nc_offset_simulation;
        private EAxialFeedrateMode m_axial_feedrate_mode;
        private ERtcpCoordinateMode m_rtcp_coordinate_mode;
        private ERotaryRetractPosition m_rotary_retract_position;
        private double m_rotary_clearance;

        /// <summary>
        /// The internal constructor means no type outside this library can derive from Project.
        /// </summary>
        internal Project()
        {
            // These defaults remain for any setting that is never assigned: metric units, absolute
            // coordinates, offset simulation along the lead, axial-only feedrate, fixed RTCP and
            // retract to clearance.
            m_nc_output_unit = ENcOutputUnit.Metric;
            m_nc_output_coordinate_mode = ENcOutputCoordinateMode.Absolute;
            m_nc_offset_simulation = ENcOffsetSimulation.AlongLead;
            m_axial_feedrate_mode = EAxialFeedrateMode.AxialOnlyMovement;
            m_rtcp_coordinate_mode = ERtcpCoordinateMode.Fixed;
            m_rotary_retract_position = ERotaryRetractPosition.Clearance;
            // Starts at 0.0 and keeps that value unless set.
            m_rotary_clearance = 0.0;
        }

        /// <summary>
        /// Takes the settings the file holds.
        /// </summary>
        internal unsafe void Read(EmsData.Project* project)
        {
            NcOutputUnit = (ENcOutputUnit)project->NcOutputUnit;
            NcOutputCoordinateMode = (ENcOutputCoordinateMode)project->NcOutputCoordinateMode;
            NcOffsetSimulation = (ENcOffsetSimulation)project->NcOffsetSimulation;
            AxialFeedrateMode = (EAxialFeedrateMode)project->AxialFeedrateMode;
            RtcpCoordinateMode = (ERtcpCoordinateMode)project->RtcpCoordinateMode;
            RotaryRetractPosition = (ERotaryRetractPosition)project->RotaryRetractPosition;
            RotaryClearance = project->RotaryClearance;
        }

        #region Properties

        /// <summary>
        /// The NC output unit.
        /// </summary>
        public ENcOutputUnit NcOutputUnit
        {
            get { return m_nc_output_unit; }
            internal set { m_nc_output_unit = value; }
        }

        /// <summary>
        /// The NC output coordinate mode.
        /// </summary>
        public ENcOutputCoordinateMode NcOutputCoordinateMode
        {
            get { return m_nc_output_coordinate_mode; }
            internal set { m_nc_output_coordinate_mode = value; }
        }

        /// <summary>
        /// The NC offset simulation.
        /// </summary>
        public ENcOffsetSimulation NcOffsetSimulation
        {
            get { return m_nc_offset_simulation; }
            internal set { m_nc_offset_simulation = value; }
        }

        /// <summary>
        /// How the axial feedrate is handled.
        /// </summary>
        public EAxialFeedrateMode AxialFeedrateMode
        {
            get { return m_axial_feedrate_mode; }
            internal set { m_axial_feedrate_mode = value; }
        }

        /// <summary>
        /// How the RTCP point is moved to maintain TCP orientation with rotational axis
        /// movement.
        /// </summary>
        public ERtcpCoordinateMode RtcpCoordinateMode
        {
            get { return m_rtcp_coordinate_mode; }
            internal set { m_rtcp_coordinate_mode = value; }
        }

        /// <summary>
        /// How rotational axis retract position is defined.
        /// </summary>
        public ERotaryRetractPosition RotaryRetractPosition
        {
            get { return m_rotary_retract_position; }
            internal set { m_rotary_retract_position = value; }
        }

        /// <summary>
        /// The rotational axis clearance distance.
        /// </summary>
        public double RotaryClearance
        {
            get { return m_rotary_clearance; }
            // The setter does no validation, so any distance, including a negative one, is stored
            // as given.
            internal set { m_rotary_clearance = value; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// LatheProject class.
    /// </summary>
    public class LatheProject : Project
    {
        /// <summary>
        /// Created with the object, so the getter never returns null. It starts empty, and because
        /// the stored list is returned, entries added through it are kept.
        /// </summary>
        private IList<EFromToolChangeMovement> m_from_tool_change_movements = new List<EFromToolChangeMovement>();

        internal LatheProject()
        {
        }

        #region Properties

        /// <summary>
        /// List of from tool change movements.
        /// </summary>
        public IList<EFromToolChangeMovement> FromToolChangeMovements
        {
            get { return m_from_tool_change_movements; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// MillBase class.
    /// </summary>
    public class MillBase : MachineBase
    {
        /// <summary>
        /// The native solid vector is passed straight to MachineBase and must be valid for the
        /// whole base constructor.
        /// </summary>
        internal unsafe MillBase(EmsData.SolidVector* solids)
            : base(solids)
        {
        }
    }

    /// <summary>
    /// MillHead class.
    /// Represents the milling type's head in an ems file.
    /// </summary>
    public class MillHead
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private IList<Solid> m_solids;
        private IList<Axis> m_axes;
        private IList<Station> m_stations;
        private Point3 m_home_position;
        private double m_rapid_feedrate;

        internal unsafe MillHead(EmsData.MillHead* head)
        {
            m_solids = Solid.List(&head->Solids);
            m_axes = Native.List<EmsData.MachineAxis, Axis>(head->Axes, a => new Axis(a));
            m_stations = Native.List<EmsData.ToolStation, Station>(head->Stations, s => new Station(s));
            m_home_position = new Point3(head->HomePosition);
            m_rapid_feedrate = head->RapidFeedrate;
        }

        #region Properties

        /// <summary>
        /// The machine solids for this head.
        /// </summary>
        public IList<Solid> Solids
        {
            get { return m_solids; }
        }

        /// <summary>
        /// The axes that control the head's movement.
        /// </summary>
        public IList<Axis> Axes
        {
            get { return m_axes; }
        }

        /// <summary>
        /// The stations on the head.
        /// </summary>
        public IList<Station> Stations
        {
            get { return m_stations; }
        }

        /// <summary>
        /// The home position of the head.  The head should be
        /// homed to here at the beginning of each NC program.
        /// </summary>
        public Point3 HomePosition
        {
            // Unlike the lathe parts, this HomePosition has no setter, so it can only be assigned
            // inside this class.
            get { return m_home_position; }
        }

        /// <summary>
        /// The rapid traverse feedrate of the head.
        /// </summary>
        public double RapidFeedrate
        {
            get { return m_rapid_feedrate; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// MillTable class.
    /// Represents a milling type's table in an ems file.
    /// </summary>
    public class MillTable
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private IList<Solid> m_solids;
        private IList<Axis> m_axes;

        internal unsafe MillTable(EmsData.MillTable* table)
        {
            m_solids = Solid.List(&table->Solids);
            m_axes = Native.List<EmsData.MachineAxis, Axis>(table->Axes, a => new Axis(a));
        }

        #region Properties

        /// <summary>
        /// The machine solids for this table.
        /// </summary>
        public IList<Solid> Solids
        {
            get { return m_solids; }
        }

        /// <summary>
        /// The axes that control the table's movement.
        /// </summary>
        public IList<Axis> Axes
        {
            get { return m_axes; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// MillAssembly class.
    /// </summary>
    public class MillAssembly : MachineAssembly
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private MillBase m_machine_base;
        /// <summary>
        /// Base, head and table have no setters and can only be assigned inside this class.
        /// </summary>
        private MillHead m_head;
        private MillTable m_table;

        internal unsafe MillAssembly(EmsData.MachineSetup* setup)
        {
            m_machine_base = new MillBase(&setup->BaseSolids);
            m_head = new MillHead(&setup->Head);
            m_table = new MillTable(&setup->Table);
        }

        #region Properties

        /// <summary>
        /// The machine base.
        /// </summary>
        public MillBase MachineBase
        {
            get { return m_machine_base; }
        }

        /// <summary>
        /// The head.
        /// </summary>
        public MillHead Head
        {
            get { return m_head; }
        }

        /// <summary>
        /// The table.
        /// </summary>
        public MillTable Table
        {
            get { return m_table; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// MillMachine class.
    /// </summary>
    public class MillMachine
    {
        private int m_spindle_maximum_rpm;
        private MillAssembly m_machine_assembly;
        private Point3 m_machine_origin;
        private EToolHolder m_tool_holder;

        /// <summary>
        /// RPM starts at 0 and the tool holder at Number_30. Both values remain if they are never
        /// set.
        /// </summary>
        internal MillMachine()
        {
            m_spindle_maximum_rpm = 0;
            m_machine_assembly = null;
            m_tool_holder = EToolHolder.Number_30;
        }

        #region Properties

        /// <summary>
        /// The maximum allowed machine RPM.
        /// </summary>
        public int SpindleMaximumRPM
        {
            get { return m_spindle_maximum_rpm; }
            // No range check, so zero or negative values are stored as given.
            internal set { m_spindle_maximum_rpm = value; }
        }

        /// <summary>
        /// The tool holder.
        /// </summary>
        public EToolHolder ToolHolder
        {
            get { return m_tool_holder; }
            internal set { m_tool_holder = value; }
        }

        /// <summary>
        /// The machine assembly.
        /// </summary>
        public MillAssembly Assembly
        {
            get { return m_machine_assembly; }
            internal set { m_machine_assembly = value; }
        }

        /// <summary>
        /// The machine fixed origin.
        /// </summary>
        public Point3 Origin
        {
            get { return m_machine_origin; }
            internal set { m_machine_origin = value; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// MillProject class.
    /// </summary>
    public class MillProject : Project
    {
        /// <summary>
        /// A mill project holds a single movement that defaults to XYthenZ, while a lathe project
        /// keeps a list of movements.
        /// </summary>
        private EFromToolChangeMovement m_from_tool_change_movement = EFromToolChangeMovement.XYthenZ;

        internal MillProject()
        {
        }

        #region Properties

        /// <summary>
        /// From tool change movement.
        /// </summary>
        public EFromToolChangeMovement FromToolChangeMovement
        {
            get { return m_from_tool_change_movement; }
            internal set { m_from_tool_change_movement = value; }
        }

        #endregion // Properties
    }
}
