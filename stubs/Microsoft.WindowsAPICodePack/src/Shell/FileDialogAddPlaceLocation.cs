// Stand-in for Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation (Windows API Code Pack).
namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>The end of a file dialog's places list that a place is added to.</summary>
    public enum FileDialogAddPlaceLocation
    {
        Bottom,
        Top
    }
}
