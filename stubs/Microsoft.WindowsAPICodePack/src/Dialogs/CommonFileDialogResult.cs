// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult (Windows API Code Pack).
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }
}
