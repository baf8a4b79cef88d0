/*
 * Panel for an external machine component stored in a GDML file. It reports MACHINE_COMPONENT as
 * the expected content type to its base class, along with the message resource used when the
 * content differs. The open dialog gets library places and GDML, GDZ and ZIP filters. A chosen
 * archive asks for one entry, and the joined path is assigned to FilePath without this class
 * loading the file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using ALDATO.PluginDefs;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Microsoft.WindowsAPICodePack.Dialogs;
using BrateTor.SimNCMachineApi;
using ALDATO.Dialogs;
using gdml;
using Path = System.IO.Path;
using ListView = Infragistics.Win.UltraWinListView.UltraListView;

namespace ALDATO.ProjectPanels
{
  public partial class PP_ExternalComponentType_gdml : _PP_GdmlFilePreview
  {
    public PP_ExternalComponentType_gdml()
    {
      InitializeComponent();
    }

    protected override EGdmlContentType ExpectedContent { get { return EGdmlContentType.MACHINE_COMPONENT; } }

    protected override string NotExpectedContent { get { return Properties.Resources.MSG_NoMachineComponentFile; } }

    public override bool Init(IMprjDocument document, XmlElement xmlElement, XmlNamespaceManager nsmgr)
    {
      // Returns false only when the base initialisation fails.
      if (!base.Init(document, xmlElement, nsmgr)) return false;
      return true;
    }

    private void PP_ExternalComponentType_gdml_FileSelected(object sender, PP_FileReference.FileSelectedEventArgs e)
    {
      string selectedFilePath;
      // An archive is resolved to one entry, e.g. C:\lib\m.gdz plus part.gdml gives
      // C:\lib\m.gdz\part.gdml; cancelling the chooser returns and leaves FilePath unchanged.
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
      FilePath = selectedFilePath;
    }

    private void PP_ExternalComponentType_gdml_PrepareCommonOpenFileDialog(object sender, PP_FileReference.PrepareCommonOpenFileDialogEventArgs e)
    {
      // The user library folder is added at the top of the dialog's place list and the system
      // library folder at the bottom.
      e.Dlg.AddPlace(Program.UserDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Top, "User Library");
      e.Dlg.AddPlace(Program.SystemDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Bottom, "System Library");
      Program.SetFileFilters(e.Dlg, true, true, Properties.Resources.FLT_GDML, Properties.Resources.FLT_GDZ, Properties.Resources.FLT_ZIP);
    }
  }
}
