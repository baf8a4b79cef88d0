using System.Linq;

namespace EmsReader
{
    /// <summary>
    /// LatheMachineSetup class.
    /// A lathe read from an ems file.
    /// </summary>
    public class LatheMachineSetup : MachineSetup
    {
        private LatheMachine m_machine;
        private LatheProject m_project;
        private EUnit m_unit;

        internal unsafe LatheMachineSetup(EmsData.MachineSetup* setup)
            : base(EMachineSetup.Lathe)
        {
            m_machine = new LatheMachine { Assembly = new LatheAssembly(setup), Origin = new Point3(setup->Origin) };
            m_project = new LatheProject();
            m_project.Read(&setup->Project);
            foreach (var movement in Native.List<int, EFromToolChangeMovement>(setup->Project.FromToolChangeMovements, m => (EFromToolChangeMovement)(*m)))
                m_project.FromToolChangeMovements.Add(movement);
            m_unit = (EUnit)setup->Unit;
        }

        #region Properties

        /// <summary>
        /// The lathe.
        /// </summary>
        public LatheMachine Machine
        {
            get { return m_machine; }
        }

        /// <summary>
        /// The project settings.
        /// </summary>
        public LatheProject Project
        {
            get { return m_project; }
        }

        /// <summary>
        /// The unit of the file.
        /// </summary>
        public EUnit Unit
        {
            get { return m_unit; }
        }

        #endregion // Properties

        /// <summary>
        /// Removes the STL files of all the lathe's solids.
        /// </summary>
        protected override void CleanupTempFiles()
        {
            var assembly = m_machine.Assembly;
            var solids = assembly.MachineBase.Solids
                .Concat(assembly.Turrets.SelectMany(t => t.Solids))
                .Concat(assembly.Spindles.SelectMany(s => s.Solids))
                .Concat(assembly.SteadyRests.SelectMany(r => r.Solids));
            if (assembly.Tailstock != null)
                solids = solids.Concat(assembly.Tailstock.Solids);
            Solid.DeleteStlFiles(solids);
        }
    }

    /// <summary>
    /// MillMachineSetup class.
    /// A milling machine read from an ems file.
    /// </summary>
    public class MillMachineSetup : MachineSetup
    {
        private MillMachine m_machine;
        private MillProject m_project;

        internal unsafe MillMachineSetup(EmsData.MachineSetup* setup)
            : base(EMachineSetup.Mill)
        {
            m_machine = new MillMachine
            {
                Assembly = new MillAssembly(setup),
                Origin = new Point3(setup->Origin),
                SpindleMaximumRPM = setup->SpindleMaximumRpm,
                ToolHolder = (EToolHolder)setup->ToolHolder,
            };
            m_project = new MillProject();
            m_project.Read(&setup->Project);
            m_project.FromToolChangeMovement = (EFromToolChangeMovement)setup->Project.FromToolChangeMovement;
        }

        #region Properties

        /// <summary>
        /// The milling machine.
        /// </summary>
        public MillMachine Machine
        {
            get { return m_machine; }
        }

        /// <summary>
        /// The project settings.
        /// </summary>
        public MillProject Project
        {
            get { return m_project; }
        }

        #endregion // Properties

        /// <summary>
        /// Removes the STL files of all the machine's solids.
        /// </summary>
        protected override void CleanupTempFiles()
        {
            var assembly = m_machine.Assembly;
            Solid.DeleteStlFiles(assembly.MachineBase.Solids.Concat(assembly.Head.Solids).Concat(assembly.Table.Solids));
        }
    }
}
