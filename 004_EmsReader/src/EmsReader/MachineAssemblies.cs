using System.Collections.Generic;

namespace EmsReader
{
    /// <summary>
    /// TailstockGeometry class.
    /// Represents the tailstock geometry in an ems file.
    /// </summary>
    public class TailstockGeometry
    {
        private double m_length;
        private double m_base_diameter;
        private double m_grip_diameter;
        private double m_grip_angle;

        /// <summary>
        /// The pointer must refer to a live native tailstock for the whole constructor. It is not
        /// kept afterwards.
        /// </summary>
        internal unsafe TailstockGeometry(EmsData.LatheTailstock* tailstock)
        {
            m_length = 0.0;
            m_base_diameter = 0.0;
            m_grip_diameter = 0.0;
            m_grip_angle = 0.0;
            // Each value is copied once into a managed field. Later changes to the native
            // tailstock are not seen here, and the properties never touch the pointer again.
            m_length = NativeMethods.mdemsreader_tailstock_get_length(tailstock);
            m_base_diameter = NativeMethods.mdemsreader_tailstock_get_base_diameter(tailstock);
            m_grip_diameter = NativeMethods.mdemsreader_tailstock_get_grip_diameter(tailstock);
            m_grip_angle = NativeMethods.mdemsreader_tailstock_get_grip_angle(tailstock);
        }

        #region Properties

        /// <summary>
        /// Returned as read from the native getter, with no unit conversion here.
        /// </summary>
        public double Length
        {
            get { return m_length; }
        }

        public double BaseDiameter
        {
            get { return m_base_diameter; }
        }

        public double GripDiameter
        {
            get { return m_grip_diameter; }
        }

        /// <summary>
        /// Returned as read from the native getter, with no angle normalisation here.
        /// </summary>
        public double GripAngle
        {
            get { return m_grip_angle; }
        }

        #endregion // Properties
    }

    /// <summary>
    /// LatheTailstock class.
    /// </summary>
    public class LatheTailstock
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private IList<Solid> m_solids;
        private IList<Axis> m_axes;
        private Point3 m_home_position;
        private bool m_is_custom;
        private TailstockGeometry m_geometry;
        private ETailstockType m_type;

        internal unsafe LatheTailstock(EmsData.LatheTailstock* tailstock)
        {
            m_solids = Solid.List(&tailstock->Solids);
            m_axes = Native.List<EmsData.MachineAxis, Axis>(tailstock->Axes, a => new Axis(a));
            m_home_position = new Point3(tailstock->HomePosition);
            m_type = (ETailstockType)tailstock->TailstockType;
            m_geometry = new TailstockGeometry(tailstock);
        }

        #region Properties

        /// <summary>
        /// The machine solids of this tailstock.
        /// </summary>
        public IList<Solid> Solids
        {
            // Solids and Axes return the stored lists, not copies.
            get { return m_solids; }
        }

        /// <summary>
        /// The axes that control the movement of the tailstock.
        /// </summary>
        public IList<Axis> Axes
        {
            get { return m_axes; }
        }

        /// <summary>
        /// The home position of this tailstock.  The tailstock should be
        /// homed to here at the beginning of each NC program.
        /// </summary>
        public Point3 HomePosition
        {
            get { return m_home_position; }
            // Internal setter: the library may set the home position after construction, but
            // callers cannot.
            internal set { m_home_position = value; }
        }

        /// <summary>
        /// The tailstock type.
        /// </summary>
        public ETailstockType TailstockType
        {
            get { return m_type; }
        }

        /// <summary>
        /// The geometry of this tailstock.
        /// </summary>
        public TailstockGeometry Geometry
        {
            get { return m_geometry; }
        }
        #endregion // Properties
    }

    /// <summary>
    /// LatheAssembly class.
    /// Represents a CNC Lathe's configuration in an ems file.
    /// </summary>
    public class LatheAssembly : MachineAssembly
    {
        /// <summary>
        /// Member variables.
        /// </summary>
        private LatheBase m_machine_base;
        private LatheTailstock m_tailstock;
        private IList<LatheTurret> m_turrets;
        private IList<LatheSpindle> m_spindles;
        private IList<LatheSteadyRest> m_steady_rests;
        private LatheSpindle m_live_spindle;

        internal unsafe LatheAssembly(EmsData.MachineSetup* setup)
        {
            m_machine_base = new LatheBase(&setup->BaseSolids);
            m_tailstock = setup->Tailstock == null ? null : new LatheTailstock(setup->Tailstock);
            m_turrets = Native.List<EmsData.LatheTurret, LatheTurret>(setup->Turrets, t => new LatheTurret(t));
            m_spindles = Native.List<EmsData.LatheSpindle, LatheSpindle>(setup->Spindles, s => new LatheSpindle(s));
            m_steady_rests = Native.List<EmsData.LatheSteadyRest, LatheSteadyRest>(setup->SteadyRests, r => new LatheSteadyRest(r));
            if (setup->LiveSpindle >= 0 && setup->LiveSpindle < m_spindles.Count)
                m_live_spindle = m_spindles[setup->LiveSpindle];
        }

        #region Properties

        /// <summary>
        /// The lathe machine base.
        /// </summary>
        public LatheBase MachineBase
        {
            get { return m_machine_base; }
        }

        /// <summary>
        /// The tailstock.
        /// Null if this lathe does not contain a tailstock.
        /// </summary>
        public LatheTailstock Tailstock
        {
            // Callers must null-check this before reading its Geometry, Solids or HomePosition.
            get { return m_tailstock; }
        }

        /// <summary>
        /// The turrets.
        /// </summary>
        public IList<LatheTurret> Turrets
        {
            // Turrets, spindles and steady rests are returned as the stored lists, not copies.
            get { return m_turrets; }
        }

        /// <summary>
        /// The spindles.
        /// </summary>
        public IList<LatheSpindle> Spindles
        {
            get { return m_spindles; }
        }
        
        /// <summary>
        /// The steady rests.
        /// </summary>
        public IList<LatheSteadyRest> SteadyRests
        {
            get { return m_steady_rests; }
        }

        /// <summary>
        /// The live spindle.
        /// Null if the file names none.
        /// </summary>
        public LatheSpindle LiveSpindle
        {
            get { return m_live_spindle; }
        }

        #endregion // Properties
    }
}
