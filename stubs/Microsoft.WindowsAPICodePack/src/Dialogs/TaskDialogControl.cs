// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl (Windows API Code Pack):
// a named control placed on a task dialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public abstract class TaskDialogControl
    {
        protected TaskDialogControl(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The dialog showing this control, set when the dialog is shown.</summary>
        public TaskDialog HostingDialog { get; internal set; }
    }
}
