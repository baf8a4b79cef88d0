// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog (Windows API Code Pack):
// picks a file with a WinForms OpenFileDialog, or a folder with a FolderBrowserDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog : CommonFileDialog
    {
        public CommonOpenFileDialog()
        {
        }

        public CommonOpenFileDialog(string title)
            : base(title)
        {
        }

        /// <summary>When set, the dialog picks a folder and FileName is the folder's path.</summary>
        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        internal override CommonDialog CreateDialog()
        {
            if (IsFolderPicker)
                return new FolderBrowserDialog { ShowNewFolderButton = true };
            return new OpenFileDialog { Multiselect = Multiselect, CheckFileExists = true };
        }

        internal override bool IsDialogFor(CommonDialog dialog)
        {
            var openFileDialog = dialog as OpenFileDialog;
            return IsFolderPicker ? dialog is FolderBrowserDialog : openFileDialog != null && openFileDialog.Multiselect == Multiselect;
        }

        internal override string InitialFileName()
        {
            return null;
        }
    }
}
