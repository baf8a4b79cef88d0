// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter (Windows API Code Pack):
// a named list of extensions, turned into a WinForms file dialog filter.
using System.Collections.ObjectModel;
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonFileDialogFilter
    {
        private readonly Collection<string> extensions = new Collection<string>();

        public CommonFileDialogFilter()
        {
        }

        /// <summary>
        /// The list is split at ',' and ';'; each entry may be written "*.ext", ".ext" or "ext", and
        /// "*" or "*.*" stands for all files. Extensions are kept without "*" and dots.
        /// </summary>
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            foreach (string entry in (extensionList ?? string.Empty).Split(',', ';'))
            {
                if (entry.Trim().Length == 0)
                    continue;
                string extension = entry.Trim().TrimStart('*', '.');
                extensions.Add(extension.Length == 0 ? "*" : extension);
            }
        }

        public string DisplayName { get; set; }

        public Collection<string> Extensions
        {
            get { return extensions; }
        }

        /// <summary>
        /// A filter for one extension, named by the file type registered for it, or after the
        /// extension where none is registered.
        /// </summary>
        public static CommonFileDialogFilter FromKnownExtension(string extension)
        {
            var filter = new CommonFileDialogFilter(null, extension);
            string plain = filter.extensions.Count > 0 ? filter.extensions[0] : "*";
            filter.DisplayName = RegisteredTypeName(plain) ?? plain.ToUpperInvariant();
            return filter;
        }

        private static string RegisteredTypeName(string extension)
        {
            using (RegistryKey extensionKey = Registry.ClassesRoot.OpenSubKey("." + extension))
            {
                string progId = extensionKey == null ? null : extensionKey.GetValue(null) as string;
                if (string.IsNullOrEmpty(progId))
                    return null;
                using (RegistryKey typeKey = Registry.ClassesRoot.OpenSubKey(progId))
                {
                    string name = typeKey == null ? null : typeKey.GetValue(null) as string;
                    return string.IsNullOrEmpty(name) ? null : name;
                }
            }
        }

        /// <summary>"Name (*.a;*.b)|*.a;*.b", the form the WinForms dialogs take.</summary>
        internal string ToFilterString()
        {
            var patterns = new string[extensions.Count == 0 ? 1 : extensions.Count];
            for (int i = 0; i < patterns.Length; i++)
                patterns[i] = extensions.Count == 0 || extensions[i] == "*" ? "*.*" : "*." + extensions[i];
            string pattern = string.Join(";", patterns);
            return DisplayName + " (" + pattern + ")|" + pattern;
        }
    }
}
