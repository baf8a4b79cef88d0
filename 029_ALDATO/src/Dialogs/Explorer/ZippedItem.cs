using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ALDATO.Properties;

namespace ALDATO.Dialogs.Explorer
{
    /// <summary>
    /// One entry of an archive as the archive explorer shows it: a GDML file that can be picked.
    /// The tree's columns read Icon, Name, DateTime, Size and CompressedSize.
    /// </summary>
    public class ZippedItem
    {
        private readonly List<ZippedItem> _children = new List<ZippedItem>();

        protected ZippedItem(ZipEntry entry)
        {
            ZipEntry = entry;
            // The last segment of the entry's path: "docs/img/a.gdml" gives "a.gdml", "docs/" gives "docs".
            var parts = entry.Name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            Name = parts.Length > 0 ? parts[parts.Length - 1] : entry.Name;
        }

        /// <summary>
        /// A directory for a directory entry, a GDML file for a .gdml entry, else an unknown file.
        /// </summary>
        public static ZippedItem Create(ZipEntry entry)
        {
            if (entry.IsDirectory) return new ZippedDirectory(entry);
            if (".gdml".Equals(Path.GetExtension(entry.Name), StringComparison.InvariantCultureIgnoreCase)) return new ZippedItem(entry);
            return new ZippedFileUnknown(entry);
        }

        public ZipEntry ZipEntry { get; }

        public string Name { get; }

        public IList<ZippedItem> Children => _children;

        public virtual Image Icon => Resources.GDMLFile16;

        public DateTime DateTime => ZipEntry.DateTime;

        public virtual string Size => ZipEntry.Size.ToString();

        public virtual string CompressedSize => ZipEntry.CompressedSize.ToString();

        public override string ToString() => Name;
    }

    /// <summary>
    /// An entry that is no GDML file: it is shown but cannot be picked.
    /// </summary>
    public class ZippedFileUnknown : ZippedItem
    {
        public ZippedFileUnknown(ZipEntry entry) : base(entry) { }

        public override Image Icon => Resources.Unknown16;
    }

    /// <summary>
    /// A folder of the archive, from its own entry or from the path of an entry inside it. Like
    /// any entry that is no GDML file, it cannot be picked.
    /// </summary>
    public class ZippedDirectory : ZippedFileUnknown
    {
        public ZippedDirectory(ZipEntry entry) : base(entry) { }

        public override Image Icon => Resources.Folder16;

        public override string Size => string.Empty;

        public override string CompressedSize => string.Empty;
    }
}
