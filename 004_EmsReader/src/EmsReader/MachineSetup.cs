using System;
using System.Runtime.ExceptionServices;

namespace EmsReader
{
    /// <summary>
    /// EMS_Reader
    /// </summary>
    public abstract class MachineSetup
        : IDisposable
    {
        /// <summary>
        /// Machine setup type, typed for read-only.
        /// </summary>
        private EMachineSetup m_setup_type;

        /// <summary>
        /// Removes the temporary files created by this setup.
        /// </summary>
        protected abstract void CleanupTempFiles();

        #region Setup Type

        /// <summary>
        /// Machine setup type, typed for read-only.
        /// </summary>
        public EMachineSetup SetupType
        {
            get { return m_setup_type; }
            private set { m_setup_type = value; }
        }

        #endregion // Setup Type

        #region Constructors

        /// <summary>
        /// A created instance of the <see cref="EmsReader.MachineSetup"/> class.
        /// </summary>
        protected MachineSetup(EMachineSetup type)
        {
            // The field holds Unknown until the private setter stores the passed type; SetupType
            // cannot change after construction.
            m_setup_type = EMachineSetup.Unknown;
            SetupType = type;
        }

        #endregion // Constructors

        #region Cleanup code - Managed/Non-Managed

        /// <summary>Called in Dispose(true) to cleanup managed resources</summary>
        private void CleanupManagedResources()
        {
            // Managed cleanup goes through the unmanaged step so temporary files are removed on
            // both Dispose paths.
            CleanupUnManagedResources();
        }

        /// <summary>Called in Dispose(bool) to safely cleanup unmanaged resources</summary>
        private void CleanupUnManagedResources()
        {
            // This calls into the derived class. On the disposing-false path, the override must
            // not use other managed objects, which may already be finalized.
            CleanupTempFiles();
        }

        /// <summary>Releases the resources used by the setup.</summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanupManagedResources();
            }
            else
            {
                CleanupUnManagedResources();
            }
        }

        /// <summary>Releases all resources used by the setup.</summary>
        public void Dispose()
        {
            Dispose(true);
            // Temporary files are already removed, so a finalizer run would only repeat the work.
            GC.SuppressFinalize(this);
        }

        #endregion //Cleanup code - Managed/Non-Managed
    }
}
