/*
 * Panel that shows a name and a file path and writes each edit back to the project element. The
 * path box is read-only, so the path changes only through code or its editor button. The button
 * opens a CommonOpenFileDialog, raises PrepareCommonOpenFileDialog so subclasses can add filters
 * and places, and raises FileSelected with the chosen file. Each subclass decides whether to
 * assign FilePath. Init must run first, because the change handlers use XmlElement and Document.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Microsoft.WindowsAPICodePack.Dialogs;
using ALDATO.PluginDefs;
using System.IO;
using System.Xml;

namespace ALDATO.ProjectPanels
{
  public partial class PP_FileReference : ProjectPanelBase
  {
    /// <summary>
    /// Base panel that binds a name and a file path to the "name" and "filename" attributes of the
    /// panel's project element.
    /// </summary>
    public PP_FileReference()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Setting this raises tbName's ValueChanged, which writes the name attribute unless loading is
    /// in progress, and then raises PropertyChanged.
    /// </summary>
    public string name
    {
      get
      {
        return tbName.Text;
      }
      set
      {
        tbName.Text = value;
        OnPropertyChanged("name");
      }
    }

    public string FilePath
    {
      get
      {
        return tbFilePath.Text;
      }
      // Setting the text raises ValueChanged, which writes filename before PropertyChanged runs.
      // If a listener throws, restoring the old text runs the handler again, so the attribute goes
      // back too.
      set
      {
        string oldFilePath = tbFilePath.Text;
        tbFilePath.Text = value;
        try
        {
          OnPropertyChanged("FilePath");
        }
        catch (Exception exception)
        {
          Program.LogException(exception);
          DialogResult result = MessageBox.Show(Program.mainForm, exception.Message, exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
          tbFilePath.Text = oldFilePath;
        }
      }
    }

    public override bool Init(IMprjDocument document, XmlElement xmlElement, XmlNamespaceManager nsmgr)
    {
      if (!base.Init(document, xmlElement, nsmgr)) return false;
      // While the lock is held, both ValueChanged handlers return early, so loading the attributes
      // writes nothing back and does not call OnApplyChanges. A missing attribute reads as an
      // empty string.
      using (Lock changeLock = new Lock(changeNotificationLock))
      {
        // Assigning through the properties also raises PropertyChanged for both values during
        // loading.
        this.tbName.Text = name = xmlElement.GetAttribute("name");
        this.tbFilePath.Text = FilePath = xmlElement.GetAttribute("filename");
      }
      // Runs after the lock is released, because the suppressed ValueChanged handler skipped this
      // check.
      CheckFilePath();
      return true;
    }

    #region User Event Reciever

    private void tbName_ValueChanged(object sender, EventArgs e)
    {
      if (changeNotificationLock.IsLocked) return;
      XmlElement.SetAttribute("name", tbName.Value as string);
      this.OnApplyChanges();
    }

    private void tbFilePath_ValueChanged(object sender, EventArgs e)
    {
      if (changeNotificationLock.IsLocked) return;
      // Order matters here: if the name is empty it is filled from the file name, e.g.
      // C:\lib\m.gdz\setup.gdml gives "setup". That assignment raises tbName_ValueChanged, which
      // writes name and calls OnApplyChanges before filename is written below.
      CheckFilePath();
      if (string.IsNullOrEmpty(tbName.Text))
      {
        if (!string.IsNullOrEmpty(tbFilePath.Text)) tbName.Text = Path.GetFileNameWithoutExtension(tbFilePath.Text);
      }
      XmlElement.SetAttribute("filename", tbFilePath.Value as string);
      this.OnApplyChanges();
    }

    #endregion

    #region Valid

    /// <summary>
    /// Shows one of three states: empty path gives a red border on light red; a path
    /// Document.FileExists rejects gives an orange border on light yellow; otherwise Color.Empty
    /// restores the default look.
    /// </summary>
    private void CheckFilePath()
    {
      AppearanceBase appearance = tbFilePath.Appearance;
      string path = tbFilePath.Value as string;
      if (string.IsNullOrEmpty(path))
      {
        appearance.BorderColor = Color.Red;
        appearance.BackColor = Color.FromArgb(255, 128, 128);
        appearance.BackColor2 = appearance.BackColor;
        return;
      }
      // The path is passed by ref, so the call may change the local copy, but only the boolean
      // result is used.
      if (!Document.FileExists(ref path))
      {
        appearance.BorderColor = Color.FromArgb(255, 128, 0);
        appearance.BackColor = Color.FromArgb(255, 255, 128);
        appearance.BackColor2 = appearance.BorderColor;
        return;
      }
      appearance.BorderColor = Color.Empty;
      appearance.BackColor = Color.Empty;
      appearance.BackColor2 = appearance.BackColor;
    }

    #endregion

    #region Event handling - Path Selection

    public event EventHandler<PrepareCommonOpenFileDialogEventArgs> PrepareCommonOpenFileDialog;

    protected void OnPrepareCommonOpenFileDialog(CommonOpenFileDialog dlg)
    {
      // The handler is copied to a local first so an unsubscribe between the null check and the
      // call cannot leave a null delegate.
      EventHandler<PrepareCommonOpenFileDialogEventArgs> handler = this.PrepareCommonOpenFileDialog;
      if (handler != null) handler(this, new PrepareCommonOpenFileDialogEventArgs(dlg));
    }

    public event EventHandler<FileSelectedEventArgs> FileSelected;

    protected void OnFileSelected(string filePath)
    {
      EventHandler<FileSelectedEventArgs> handler = this.FileSelected;
      if (handler != null) handler(this, new FileSelectedEventArgs(filePath));
    }

    private void tbFilePath_EditorButtonClick(object sender, EditorButtonEventArgs e)
    {
      CommonOpenFileDialog dlg = new CommonOpenFileDialog();
      OnPrepareCommonOpenFileDialog(dlg);
      // Handlers run before the dialog opens; FileSelected is raised only when the user confirms,
      // and the dialog is owned by the main form.
      if (dlg.ShowDialog(Program.mainForm.Handle) == CommonFileDialogResult.Ok)
      {
        OnFileSelected(dlg.FileName);
      }
    }

    #endregion

    #region EventArgs

    public class PrepareCommonOpenFileDialogEventArgs : EventArgs
    {
      private CommonOpenFileDialog dlg;

      public PrepareCommonOpenFileDialogEventArgs(CommonOpenFileDialog dlg)
      {
        this.dlg = dlg;
      }

      public CommonOpenFileDialog Dlg { get { return dlg; } }
    }

    /// <summary>
    /// Carries the path the user picked, which has not yet been assigned to FilePath.
    /// </summary>
    public class FileSelectedEventArgs : EventArgs
    {
      private string filePath;

      public FileSelectedEventArgs(string filePath)
      {
        this.filePath = filePath;
      }

      public string FilePath { get { return filePath; } }
    }
    #endregion
  }
}
