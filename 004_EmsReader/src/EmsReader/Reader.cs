using System;
using System.Runtime.ExceptionServices;

namespace EmsReader
{
    /// <summary>
    /// EMS_Reader
    /// </summary>
    public class Reader
        : IDisposable
    {
        /// <summary>
        /// A created instance of the <see cref="EmsReader.Reader"/> class.
        /// </summary>
        public Reader()
        {
        }

        /// <summary>
        /// Reads an ems file.
        /// </summary>
        /// <returns>The lathe or mill setup, or null for a file that cannot be read or holds
        /// another kind of setup.</returns>
        public unsafe MachineSetup Read(string fileName)
        {
            EmsData.MachineSetup* setup = NativeMethods.mdemsreader_read(fileName);
            if (setup == null)
                return null;

            switch ((EMachineSetup)setup->SetupType)
            {
                case EMachineSetup.Lathe:
                    return new LatheMachineSetup(setup);
                case EMachineSetup.Mill:
                    return new MillMachineSetup(setup);
                default:
                    return null;
            }
        }

        #region Cleanup code - Managed/Non-Managed

        /// <summary>Called in Dispose(true) to cleanup managed resources</summary>
        private void CleanupManagedResources()
        {
            // Managed cleanup also runs the unmanaged step, so Dispose(true) releases everything
            // in one pass.
            CleanupUnManagedResources();
        }

        /// <summary>Called in Dispose(bool) to safely cleanup unmanaged resources</summary>
        private void CleanupUnManagedResources()
        {
        }

        /// <summary>Releases the resources used by the reader.</summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanupManagedResources();
            }
            else
            {
                // When disposing is false only the unmanaged step runs, because other managed
                // objects must not be touched on that path.
                CleanupUnManagedResources();
            }
        }

        /// <summary>Releases all resources used by the reader.</summary>
        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so a later finalizer pass is skipped.
            GC.SuppressFinalize(this);
        }

        #endregion //Cleanup code - Managed/Non-Managed
    }
}
