using System.Windows.Forms;
using ALDATO.Dialogs;
using ALDATO.MDI;

namespace ALDATO
  {
    /// <summary>
    /// Inherit from MDIDocument to integrate new document type in application (EXE).
    /// </summary>
    internal class MachineWizardDocument : MDIDocument
      {
        #region constructors
        /// <summary>
        /// Document type that hosts the modal machine wizard in the MDI application.
        /// </summary>
        public MachineWizardDocument()
          {
          }
        #endregion

        #region methods

        /// <summary>
        /// Opens the machine wizard for a new document.
        /// </summary>
        /// <returns>True for success.</returns>
        public override bool OnNewDocument()
          {
            MachineWizard dialog = new MachineWizard();

            // The dialog result is ignored; the base call runs however the wizard was closed.
            DialogResult result = dialog.ShowDialog(Program.mainForm);

            return base.OnNewDocument();
          }

        /// <summary>
        /// Opens the machine wizard with the given data file.
        /// </summary>
        /// <param name="loadFileName">Filename to load.</param>
        /// <returns>True for success.</returns>
        public override bool OnOpenDocument(string loadFileName)
          {
            // Create the wizard
            MachineWizard dialog = new MachineWizard();

            // Read only the datafile
            dialog.Shown += delegate
              {
                // Loaded in Shown rather than before ShowDialog, so the file is read once the
                // wizard is visible and owned by the main form.
                dialog.OpenDataFile(loadFileName);
              };

            // Blocks until the wizard closes; the base result is returned regardless of the dialog
            // result.
            DialogResult result = dialog.ShowDialog(Program.mainForm);

            return base.OnOpenDocument(loadFileName);
          }
        #endregion
      }
  }
