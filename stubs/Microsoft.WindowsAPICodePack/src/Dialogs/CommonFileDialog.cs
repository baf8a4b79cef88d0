// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialog (Windows API Code Pack):
// the shared part of the open and save dialogs, shown here through the WinForms file dialogs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>
    /// Holds the title, filters, places and chosen file of a file dialog. Each subclass creates the
    /// WinForms dialog that is shown; the dialog is kept until Dispose, so it can be shown again.
    /// </summary>
    public abstract class CommonFileDialog : IDisposable
    {
        private readonly Collection<CommonFileDialogFilter> filters = new Collection<CommonFileDialogFilter>();
        private readonly List<CommonFileDialogPlace> places = new List<CommonFileDialogPlace>();
        private CommonDialog dialog;

        protected CommonFileDialog()
        {
            SelectedFileTypeIndex = 1;
        }

        protected CommonFileDialog(string title)
            : this()
        {
            Title = title;
        }

        public string Title { get; set; }

        public Collection<CommonFileDialogFilter> Filters
        {
            get { return filters; }
        }

        /// <summary>The chosen file (or folder), set when ShowDialog returns Ok.</summary>
        public string FileName { get; protected set; }

        /// <summary>The folder the dialog opens in, whatever was chosen before.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>The folder the dialog opens in when no InitialDirectory is given.</summary>
        public string DefaultDirectory { get; set; }

        /// <summary>Appended to a typed name without extension; a leading dot is allowed.</summary>
        public string DefaultExtension { get; set; }

        /// <summary>The 1-based index of the filter chosen in the dialog.</summary>
        public int SelectedFileTypeIndex { get; private set; }

        /// <summary>Raised after the dialog closes with Ok, when a filter other than the first offered was chosen.</summary>
        public event EventHandler FileTypeChanged;

        /// <summary>
        /// Adds a folder to the dialog's places list. A place added again keeps one entry, moved to the
        /// given end of the list. The WinForms dialogs show the folder without the name.
        /// </summary>
        public void AddPlace(string path, FileDialogAddPlaceLocation location, string name)
        {
            places.RemoveAll(p => string.Equals(p.Path, path, StringComparison.OrdinalIgnoreCase));
            places.Insert(location == FileDialogAddPlaceLocation.Top ? 0 : places.Count, new CommonFileDialogPlace(path, name));
        }

        public CommonFileDialogResult ShowDialog()
        {
            return Show(OwnerWindow.FromHandle(IntPtr.Zero));
        }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            return Show(OwnerWindow.FromHandle(ownerWindowHandle));
        }

        private CommonFileDialogResult Show(IWin32Window owner)
        {
            if (dialog == null || !IsDialogFor(dialog))
            {
                if (dialog != null)
                    dialog.Dispose();
                dialog = CreateDialog();
            }
            string directory = !string.IsNullOrEmpty(InitialDirectory) ? InitialDirectory : DefaultDirectory;
            var fileDialog = dialog as FileDialog;
            if (fileDialog != null)
            {
                fileDialog.Title = Title ?? string.Empty;
                fileDialog.Filter = FilterString();
                fileDialog.FilterIndex = SelectedFileTypeIndex;
                fileDialog.InitialDirectory = directory ?? string.Empty;
                fileDialog.FileName = InitialFileName() ?? string.Empty;
                fileDialog.DefaultExt = PlainExtension(DefaultExtension);
                fileDialog.AddExtension = fileDialog.DefaultExt.Length > 0;
                fileDialog.CustomPlaces.Clear();
                foreach (CommonFileDialogPlace place in places)
                    if (Directory.Exists(place.Path))
                        fileDialog.CustomPlaces.Add(place.Path);
            }
            else
            {
                var folderDialog = (FolderBrowserDialog)dialog;
                folderDialog.Description = Title ?? string.Empty;
                folderDialog.SelectedPath = directory ?? string.Empty;
            }

            if (dialog.ShowDialog(owner) != DialogResult.OK)
                return CommonFileDialogResult.Cancel;

            if (fileDialog == null)
            {
                FileName = ((FolderBrowserDialog)dialog).SelectedPath;
                return CommonFileDialogResult.Ok;
            }
            FileName = fileDialog.FileName;
            if (filters.Count > 0 && fileDialog.FilterIndex != SelectedFileTypeIndex)
            {
                SelectedFileTypeIndex = fileDialog.FilterIndex;
                EventHandler handler = FileTypeChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            string extension = PlainExtension(DefaultExtension);
            if (extension.Length > 0 && !Path.HasExtension(FileName))
                FileName += "." + extension;
            return CommonFileDialogResult.Ok;
        }

        /// <summary>The WinForms dialog to show for the current settings.</summary>
        internal abstract CommonDialog CreateDialog();

        /// <summary>Whether the dialog made before still suits the current settings.</summary>
        internal abstract bool IsDialogFor(CommonDialog dialog);

        /// <summary>The name filled in when the dialog opens.</summary>
        internal abstract string InitialFileName();

        private string FilterString()
        {
            var parts = new List<string>();
            foreach (CommonFileDialogFilter filter in filters)
                parts.Add(filter.ToFilterString());
            return string.Join("|", parts.ToArray());
        }

        /// <summary>The extension without dots; empty for none or for the all-files pattern.</summary>
        private static string PlainExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension))
                return string.Empty;
            extension = extension.Trim().TrimStart('*', '.');
            return extension == "*" ? string.Empty : extension;
        }

        public void Dispose()
        {
            if (dialog != null)
            {
                dialog.Dispose();
                dialog = null;
            }
        }
    }
}
