/*
 * File reference panel for a controller definition. The open dialog is limited to GDML, GDZ and
 * ZIP filters. After a file is chosen it is loaded and checked before FilePath is set. Any failure
 * is logged and shown in a message box, and the previous path stays. Closing the panel with an
 * empty path removes the controller element from the document.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using ALDATO.PluginDefs;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Microsoft.WindowsAPICodePack.Dialogs;
using gdml;
using gdml.Nodes;
using gdml.Nodes.V02_00;
using gdml.IO;
using gdml.Visitors;
using ALDATO.Dialogs;
using Path = System.IO.Path;

namespace ALDATO.ProjectPanels
{
  public partial class PP_FileReferenceController : PP_FileReference
  {
    public PP_FileReferenceController()
    {
      InitializeComponent();
    }

    private void PP_FileReferenceController_PrepareCommonOpenFileDialog(object sender, PP_FileReference.PrepareCommonOpenFileDialogEventArgs e)
    {
      Program.SetFileFilters(e.Dlg, true, true, Properties.Resources.FLT_GDML, Properties.Resources.FLT_GDZ, Properties.Resources.FLT_ZIP);
    }

    /// <summary>
    /// Same flow as the machine-setup panel, but the file must contain a ControllerDefinition. An
    /// archive entry (.gdz, .zip) is addressed as archive path joined with the entry name. Cancelling keeps the
    /// current path.
    /// </summary>
    private void PP_FileReferenceController_FileSelected(object sender, PP_FileReference.FileSelectedEventArgs e)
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
      // Load errors thrown by LoadFromFile are caught below the same way as the explicit checks.
      GdmlFileInfo gdmlFileInfo = new GdmlFileInfo(selectedFilePath);
      try
      {
        GdmlVersion gdmlVersion;
        __Node gdmlRoot = GdmlFile.LoadFromFile(gdmlFileInfo, out gdmlVersion);
        if (gdmlVersion == GdmlVersion.ErrorGdml03Encrypted) throw new InvalidOperationException(Properties.Resources.MSG_VERSION_NOT_SUPPORTED);
        // Only Gdml30 files are searched for a ControllerDefinition; other versions that load
        // without error are accepted as they are.
        if (gdmlVersion == GdmlVersion.Gdml30)
        {
          Find<ControllerDefinition> finder = new Find<ControllerDefinition>();
          if (!finder.Apply(gdmlRoot, true)) throw new InvalidOperationException(Properties.Resources.MSG_NoControllerFile);
        }
      }
      catch (Exception exception)
      {
        Program.LogException(exception);
        DialogResult result = MessageBox.Show(Program.mainForm, exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // Reached only when loading and checking succeeded, so a rejected file never replaces the
      // current path.
      FilePath = selectedFilePath;
    }

    /// <summary>
    /// The close is never cancelled; an empty path only triggers deletion of the controller
    /// element.
    /// </summary>
    private void PP_FileReferenceController_PanelClosing(object sender, CancelEventArgs e)
    {
      if (string.IsNullOrEmpty(FilePath)) Document.DeleteControllerElement();
    }
  }
}
