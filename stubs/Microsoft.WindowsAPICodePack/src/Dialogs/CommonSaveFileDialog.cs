// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonSaveFileDialog (Windows API Code Pack):
// asks for a file name with a WinForms SaveFileDialog.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonSaveFileDialog : CommonFileDialog
    {
        public CommonSaveFileDialog()
        {
        }

        public CommonSaveFileDialog(string title)
            : base(title)
        {
        }

        /// <summary>The name filled in when the dialog opens.</summary>
        public string DefaultFileName { get; set; }

        internal override CommonDialog CreateDialog()
        {
            return new SaveFileDialog { OverwritePrompt = true };
        }

        internal override bool IsDialogFor(CommonDialog dialog)
        {
            return dialog is SaveFileDialog;
        }

        internal override string InitialFileName()
        {
            return DefaultFileName;
        }
    }
}
