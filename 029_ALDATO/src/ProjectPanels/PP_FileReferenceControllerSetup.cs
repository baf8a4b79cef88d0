/*
 * Checks a file the user picks for a project's controller setup before storing its path. An
 * archive first opens a dialog to choose one of its entries, and the path becomes the archive path
 * joined with that entry. The file is loaded, and its version decides what is checked. Any failure
 * is logged and shown, and FilePath keeps its previous value.
 */
using System;
using System.Windows.Forms;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V02_00;
using gdml.Visitors;
using ALDATO.Dialogs;
using Path = System.IO.Path;

namespace ALDATO.ProjectPanels
{
  /// <summary>
  /// A controller setup of a project's setup data: the same flow as the machine-setup panel, but
  /// the file must contain a ControllerSetup.
  /// </summary>
  public class PP_FileReferenceControllerSetup : PP_FileReference
  {
    public PP_FileReferenceControllerSetup()
    {
      this.Name = "PP_FileReferenceControllerSetup";
      this.Picture = global::ALDATO.Properties.Resources.PI_Controller16;
      // Attached in the constructor, so every instance checks each chosen file before it becomes
      // FilePath.
      this.FileSelected += this.PP_FileReferenceControllerSetup_FileSelected;
    }

    private void PP_FileReferenceControllerSetup_FileSelected(object sender, PP_FileReference.FileSelectedEventArgs e)
    {
      string selectedFilePath;
      if (new GdmlFileInfo(e.FilePath).IsArchive)
      {
        ArchiveExplorer explorer = new ArchiveExplorer(e.FilePath);
        // Cancelling the archive dialog returns before anything is loaded. The entry name is
        // joined to the archive path with the platform's separator.
        if (explorer.ShowDialog() == DialogResult.OK) selectedFilePath = Path.Combine(e.FilePath, explorer.SelectedEntry);
        else return;
      }
      else
      {
        selectedFilePath = e.FilePath;
      }
      try
      {
        GdmlVersion gdmlVersion;
        __Node gdmlRoot = GdmlFile.LoadFromFile(new GdmlFileInfo(selectedFilePath), out gdmlVersion);
        if (gdmlVersion == GdmlVersion.ErrorGdml03Encrypted) throw new InvalidOperationException(Properties.Resources.MSG_VERSION_NOT_SUPPORTED);
        // Only a Gdml30 file must contain a ControllerSetup. Files of other readable versions pass
        // without this search.
        if (gdmlVersion == GdmlVersion.Gdml30 && !new Find<ControllerSetup>().Apply(gdmlRoot, true))
          throw new InvalidOperationException(Properties.Resources.MSG_NoControllerFile);
      }
      catch (Exception exception)
      {
        // Loading errors and both checks end here, and the message box shows the exception's type
        // name as its caption.
        Program.LogException(exception);
        MessageBox.Show(Program.mainForm, exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // Reached only when loading and both checks passed.
      FilePath = selectedFilePath;
    }
  }
}
