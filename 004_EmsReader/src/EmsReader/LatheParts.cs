using System.Collections.Generic;
using EmsReader.Export;

namespace EmsReader
{
    /// <summary>
    /// MachineBase class.
    /// The fixed base of a machine in an ems file.
    /// </summary>
    public abstract class MachineBase
    {
        private IList<Solid> m_solids;

        internal unsafe MachineBase(EmsData.SolidVector* solids)
        {
            m_solids = Solid.List(solids);
        }

        /// <summary>
        /// The machine solids of the base.
        /// </summary>
        public IList<Solid> Solids
        {
            get { return m_solids; }
        }
    }

    /// <summary>
    /// MachineAssembly class.
    /// The moving and fixed parts of a machine.
    /// </summary>
    public abstract class MachineAssembly
    {
    }

    /// <summary>
    /// LatheBase class.
    /// </summary>
    public class LatheBase : MachineBase
    {
        internal unsafe LatheBase(EmsData.SolidVector* solids)
            : base(solids)
        {
        }
    }

    /// <summary>
    /// SteadyRestGeometry class.
    /// The geometry of a steady rest; no caller reads it, and the reader leaves it unset.
    /// </summary>
    public class SteadyRestGeometry
    {
    }

    /// <summary>
    /// LatheTurret class.
    /// Represents a lathe turret in an ems file.
    /// </summary>
    public class LatheTurret
    {
        private string m_name;
        private int m_number;
        private IList<Solid> m_solids;
        private IList<Axis> m_axes;
        private IList<Station> m_stations;
        private Point3 m_home_position;
        private double m_rapid_feedrate;

        internal unsafe LatheTurret(EmsData.LatheTurret* turret)
        {
            m_name = Native.String(turret->Name);
            m_number = turret->Number;
            m_solids = Solid.List(&turret->Solids);
            m_axes = Native.List<EmsData.MachineAxis, Axis>(turret->Axes, a => new Axis(a));
            m_stations = Native.List<EmsData.ToolStation, Station>(turret->Stations, s => new Station(s));
            m_home_position = new Point3(turret->HomePosition);
            m_rapid_feedrate = turret->RapidFeedrate;
        }

        #region Properties

        public string Name
        {
            get { return m_name; }
        }

        public int Number
        {
            get { return m_number; }
        }

        /// <summary>
        /// The machine solids of this turret.
        /// </summary>
        public IList<Solid> Solids
        {
            get { return m_solids; }
        }

        /// <summary>
        /// The axes that control the movement of the turret.
        /// </summary>
        public IList<Axis> Axes
        {
            get { return m_axes; }
        }

        /// <summary>
        /// The tool stations of the turret.
        /// </summary>
        public IList<Station> Stations
        {
            get { return m_stations; }
        }

        /// <summary>
        /// The home position of this turret.
        /// </summary>
        public Point3 HomePosition
        {
            get { return m_home_position; }
        }

        /// <summary>
        /// The rapid traverse feedrate of this turret.
        /// </summary>
        public double RapidFeedrate
        {
            get { return m_rapid_feedrate; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// LatheSpindle class.
    /// Represents a lathe spindle in an ems file.
    /// </summary>
    public class LatheSpindle
    {
        private string m_name;
        private int m_number;
        private IList<Solid> m_solids;
        private IList<Axis> m_axes;
        private Point3 m_home_position;
        private double m_rapid_feedrate;
        private ESpindleType m_type;
        private ESpindleDirection m_direction;
        private ESpindleOrientation m_orientation;

        internal unsafe LatheSpindle(EmsData.LatheSpindle* spindle)
        {
            m_name = Native.String(spindle->Name);
            m_number = spindle->Number;
            m_solids = Solid.List(&spindle->Solids);
            m_axes = Native.List<EmsData.MachineAxis, Axis>(spindle->Axes, a => new Axis(a));
            m_home_position = new Point3(spindle->HomePosition);
            m_rapid_feedrate = spindle->RapidFeedrate;
            m_type = (ESpindleType)spindle->SpindleType;
            m_direction = (ESpindleDirection)spindle->Direction;
            m_orientation = (ESpindleOrientation)spindle->Orientation;
        }

        #region Properties

        public string Name
        {
            get { return m_name; }
        }

        public int Number
        {
            get { return m_number; }
        }

        /// <summary>
        /// The machine solids of this spindle.
        /// </summary>
        public IList<Solid> Solids
        {
            get { return m_solids; }
        }

        /// <summary>
        /// The axes that control the movement of the spindle.
        /// </summary>
        public IList<Axis> Axes
        {
            get { return m_axes; }
        }

        /// <summary>
        /// The home position of this spindle.
        /// </summary>
        public Point3 HomePosition
        {
            get { return m_home_position; }
        }

        /// <summary>
        /// The rapid traverse feedrate of this spindle.
        /// </summary>
        public double RapidFeedrate
        {
            get { return m_rapid_feedrate; }
        }

        public ESpindleType SpindleType
        {
            get { return m_type; }
        }

        public ESpindleDirection Direction
        {
            get { return m_direction; }
        }

        public ESpindleOrientation Orientation
        {
            get { return m_orientation; }
        }

        #endregion // Properties
    }
}
