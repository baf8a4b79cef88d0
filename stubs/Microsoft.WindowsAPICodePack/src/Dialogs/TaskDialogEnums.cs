// Stand-in for the enumerations of Microsoft.WindowsAPICodePack.Dialogs.TaskDialog (Windows API Code Pack).
using System;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>What a task dialog was closed with.</summary>
    public enum TaskDialogResult
    {
        None,
        Ok,
        Cancel,
        Retry
    }

    public enum TaskDialogStandardIcon
    {
        None,
        Warning
    }

    /// <summary>The standard buttons under the command links; with None the dialog is left through its command links.</summary>
    [Flags]
    public enum TaskDialogStandardButtons
    {
        None = 0
    }

    /// <summary>Where the expanded details show: not at all, or below the footer.</summary>
    public enum TaskDialogExpandedDetailsLocation
    {
        Hide,
        ExpandFooter
    }
}
