using System;
using System.Windows.Forms;
using System.IO;
using ALDATO.PluginDefs;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Microsoft.WindowsAPICodePack.Dialogs;
using gdml;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V02_00;
using ALDATO.Dialogs;
using gdml.Visitors;
using Path = System.IO.Path;
using MachineSetup = gdml.Nodes.V01_00.MachineSetup;

namespace ALDATO.ProjectPanels
{
  public partial class PP_FileReferenceMachineSetup : PP_FileReference
  {
    public PP_FileReferenceMachineSetup()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs after the user confirms the open dialog. Picking an archive (.gdz, .zip) opens a chooser for one
    /// of its entries. The stored path is the archive path joined with the entry, e.g. C:\lib\m.gdz
    /// plus setup.gdml gives C:\lib\m.gdz\setup.gdml. Cancelling the chooser leaves FilePath
    /// unchanged.
    /// </summary>
    private void PP_FileReferenceMachineSetup_FileSelected(object sender, PP_FileReference.FileSelectedEventArgs e)
    {
      string selectedFilePath;
      if (new global::gdml.IO.GdmlFileInfo(e.FilePath).IsArchive)
      {
        ArchiveExplorer explorer = new ArchiveExplorer(e.FilePath);
        if (explorer.ShowDialog() == DialogResult.OK) selectedFilePath = Path.Combine(e.FilePath, explorer.SelectedEntry);
        else return;
      }
      else
      {
        selectedFilePath = e.FilePath;
      }
      GdmlFileInfo gdmlFileInfo = new GdmlFileInfo(selectedFilePath);
      try
      {
        GdmlVersion gdmlVersion;
        __Node gdmlRoot = GdmlFile.LoadFromFile(gdmlFileInfo, out gdmlVersion);
        // Only Gdml30 files are searched for a MachineSetup node. Other readable versions are
        // accepted without a content check.
        if (gdmlVersion == GdmlVersion.ErrorGdml03Encrypted) throw new InvalidOperationException(Properties.Resources.MSG_VERSION_NOT_SUPPORTED);
        if (gdmlVersion == GdmlVersion.Gdml30)
        {
          Find<MachineSetup> finder = new Find<MachineSetup>();
          if (!finder.Apply(gdmlRoot, true)) throw new InvalidOperationException(Properties.Resources.MSG_NoMachineSetupFile);
        }
      }
      catch (Exception exception)
      {
        // On any load or content failure the error is logged and shown, and FilePath keeps its
        // previous value.
        Program.LogException(exception);
        DialogResult result = MessageBox.Show(Program.mainForm, exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      FilePath = selectedFilePath;
    }
  }
}
