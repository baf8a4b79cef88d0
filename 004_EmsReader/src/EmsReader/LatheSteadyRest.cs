using System.Collections.Generic;

namespace EmsReader
{
    /// <summary>
    /// LatheSteadyRest class.
    /// Represents a lathe steady rest in an ems file.
    /// </summary>
    public class LatheSteadyRest
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private IList<Solid> m_solids;
        /// <summary>
        /// Steady rest data is read-only to callers. Only HomePosition has a setter, and that
        /// setter is internal.
        /// </summary>
        private IList<Axis> m_axes;
        private Point3 m_home_position;
        private SteadyRestGeometry m_geometry;
        private ESteadyRestType m_type;
        private string m_name;
        private int m_number;
        private double m_rapid_feedrate;
        private double m_orientation_angle;

        internal unsafe LatheSteadyRest(EmsData.LatheSteadyRest* steadyRest)
        {
            m_solids = Solid.List(&steadyRest->Solids);
            m_axes = Native.List<EmsData.MachineAxis, Axis>(steadyRest->Axes, a => new Axis(a));
            m_home_position = new Point3(steadyRest->HomePosition);
            m_type = (ESteadyRestType)steadyRest->SteadyRestType;
            m_name = Native.String(steadyRest->Name);
            m_number = steadyRest->Number;
            m_rapid_feedrate = steadyRest->RapidFeedrate;
            m_orientation_angle = steadyRest->OrientationAngle;
        }

        #region Properties

        /// <summary>
        /// The machine solids of this steady rest.
        /// </summary>
        public IList<Solid> Solids
        {
            // Returns the stored list itself, not a copy, so changes made through it are seen by
            // every holder of this steady rest.
            get { return m_solids; }
        }

        /// <summary>
        /// The axes that control the movement of the steady rest.
        /// </summary>
        public IList<Axis> Axes
        {
            get { return m_axes; }
        }

        /// <summary>
        /// The home position of this steady rest.  The steady rest should be
        /// homed to here at the beginning of each NC program.
        /// </summary>
        public Point3 HomePosition
        {
            get { return m_home_position; }
            // Internal so the home position can be set inside this library while staying read-only
            // to callers.
            internal set { m_home_position = value; }
        }

        /// <summary>
        /// The steady rest type.
        /// </summary>
        public ESteadyRestType SteadyRestType
        {
            get { return m_type; }
        }

        /// <summary>
        /// The geometry of this steady rest.
        /// </summary>
        public SteadyRestGeometry Geometry
        {
            get { return m_geometry; }
        }

        /// <summary>
        /// The steady rest name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The steady rest number.
        /// </summary>
        public int Number
        {
            get { return m_number; }
        }

        /// <summary>
        /// The rapid traverse feedrate of this steady rest.
        /// </summary>
        public double RapidFeedrate
        {
            get { return m_rapid_feedrate; }
        }

        /// <summary>
        /// The orientation angle of this steady rest.
        /// </summary>
        public double OrientrationAngle
        {
            get { return m_orientation_angle; }
        }

        #endregion // Properties
    }
}
