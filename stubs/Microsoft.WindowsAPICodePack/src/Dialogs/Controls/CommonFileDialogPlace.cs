// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs.Controls): a folder
// that CommonFileDialog.AddPlace puts in the dialog's places list.
namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
    public class CommonFileDialogPlace
    {
        public CommonFileDialogPlace(string path, string name)
        {
            Path = path;
            Name = name;
        }

        public string Path { get; private set; }

        public string Name { get; private set; }
    }
}
