using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;


namespace ALDATO.PluginDefs
{
    /// <summary>
    /// Provides file open and save dialogs
    /// </summary>
    public interface IFileDialogs
    {
        /// <summary>
        /// Create an open file common dialog
        /// </summary>
        /// <param name="name">"last file opened" name - leave null to avoid default change</param>
        /// <returns></returns>
        CommonOpenFileDialog OpenFileDialog(string name = null);
        /// <summary>
        /// Create a save file common dialog
        /// </summary>
        /// <param name="name">"last file opened" name - leave null to avoid default change</param>
        /// <returns></returns>
        CommonSaveFileDialog SaveFileDialog(string name = null);
        /// <summary>
        /// Return the system wide data path
        /// </summary>
        string SystemDataPath { get; }
        /// <summary>
        /// Return the user wide data path
        /// </summary>
        string UserDataPath { get; }
    }
}
