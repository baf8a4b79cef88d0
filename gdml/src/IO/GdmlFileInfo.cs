/*
 * Resolves a path into a plain file, a whole zip archive, or one entry inside an archive, and
 * answers existence, timestamp, reading and writing for each of the three cases. Reading copies
 * the entry into memory so the archive can be closed before the stream is returned. Reading a bare
 * archive takes its first .gdml entry and stores that name in PathInArchive. Writing first buffers
 * the output in memory, then either creates the archive with one entry or adds the entry to the
 * existing archive through an update.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace gdml.IO
{
    /// <summary>Names a document: a file, or an entry of a zip archive (.gdz, .zip).</summary>
    public class GdmlFileInfo
    {
        /// <summary>
        /// A file; an archive when <paramref name="path"/> has an archive extension; or an entry
        /// when the path goes through an archive, e.g. "C:\m\a.gdz\sub\x.gdml".
        /// </summary>
        public GdmlFileInfo(string path)
        {
            // The scan starts at index 1, so a leading separator never yields an empty prefix.
            // Each separator tests the prefix before it, left to right. For
            // "C:\m\a.gdz\sub\x.gdml" the prefixes are "C:", then "C:\m", then "C:\m\a.gdz", which
            // matches, leaving the entry "sub\x.gdml".
            for (int i = path.Length > 1 ? path.IndexOfAny(Separators, 1) : -1; i > 0; i = path.IndexOfAny(Separators, i + 1))
            {
                var prefix = path.Substring(0, i);
                // A real directory whose name ends in an archive extension is walked through
                // instead of being taken as the archive.
                if (IsArchiveName(prefix) && !Directory.Exists(prefix))
                {
                    ArchivePath = prefix;
                    PathInArchive = path.Substring(i + 1);
                    return;
                }
            }
            // With no archive inside the path, the whole path is either an archive or a plain
            // file.
            if (IsArchiveName(path)) ArchivePath = path;
            else FilePath = path;
        }

        private static readonly char[] Separators = { '\\', '/' };

        /// <summary>The entry <paramref name="pathInArchive"/> of the archive <paramref name="archivePath"/>.</summary>
        public GdmlFileInfo(string archivePath, string pathInArchive)
        {
            ArchivePath = archivePath;
            PathInArchive = pathInArchive;
        }

        private string FilePath { get; }
        public string ArchivePath { get; }
        /// <summary>The entry's path in the archive ('/' or '\\' between folders).</summary>
        public string PathInArchive { get; set; }

        /// <summary>
        /// Zip entry names use '/', so backslashes are turned into '/' before any lookup.
        /// </summary>
        private string EntryName => PathInArchive?.Replace('\\', '/');

        public bool IsFile => FilePath != null;
        public bool IsArchive => ArchivePath != null;
        /// <summary>
        /// An archive with an empty entry path stands for the archive itself.
        /// </summary>
        public bool IsInArchive => ArchivePath != null && !string.IsNullOrEmpty(PathInArchive);

        public bool Exists
        {
            get
            {
                if (IsFile) return File.Exists(FilePath);
                // For an archive or an entry, a missing archive file makes the answer false.
                if (!File.Exists(ArchivePath)) return false;
                if (!IsInArchive) return true;
                using (var zip = new ZipFile(ArchivePath))
                    return zip.GetEntry(EntryName) != null;
            }
        }

        public DateTime? LastWriteTime
        {
            get
            {
                if (IsFile) return File.Exists(FilePath) ? File.GetLastWriteTime(FilePath) : (DateTime?)null;
                if (!File.Exists(ArchivePath)) return null;
                if (!IsInArchive) return File.GetLastWriteTime(ArchivePath);
                using (var zip = new ZipFile(ArchivePath))
                    return zip.GetEntry(EntryName)?.DateTime;
            }
        }

        /// <summary>Opens the document for reading: the file, the archive entry, or the archive's first .gdml entry, which becomes <see cref="PathInArchive"/>.</summary>
        internal Stream OpenRead()
        {
            if (IsFile) return File.OpenRead(FilePath);
            using (var zip = new ZipFile(ArchivePath))
            {
                // For a bare archive, the first file entry ending in ".gdml" (in any case) is
                // used.
                var entry = IsInArchive ? zip.GetEntry(EntryName)
                    : zip.Cast<ZipEntry>().FirstOrDefault(e => e.IsFile && e.Name.EndsWith(".gdml", StringComparison.OrdinalIgnoreCase));
                if (entry == null) throw new FileNotFoundException($"'{PathInArchive}' is not in '{ArchivePath}'.", ArchivePath);
                // This changes the object, so a later Write of the same instance goes to the entry
                // that was read.
                if (!IsInArchive) PathInArchive = entry.Name;
                var ms = new MemoryStream();
                // The ZipFile is disposed when the using block ends, so the entry is copied into
                // memory before returning.
                using (var s = zip.GetInputStream(entry)) s.CopyTo(ms);
                ms.Position = 0;
                return ms;
            }
        }

        /// <summary>Writes <paramref name="write"/>'s output as the file or as the archive entry (the archive is created or updated).</summary>
        internal void Write(Action<Stream> write)
        {
            if (IsFile)
            {
                using (var fs = File.Create(FilePath)) write(fs);
                return;
            }
            var ms = new MemoryStream();
            write(ms);
            ms.Position = 0;
            // A bare archive is written as an entry named after the archive, e.g. "a.gdz" gets
            // "a.gdml".
            var name = IsInArchive ? EntryName : Path.GetFileNameWithoutExtension(ArchivePath) + ".gdml";
            if (!File.Exists(ArchivePath))
            {
                // ZipOutputStream owns the created file stream by default and closes it on
                // dispose.
                using (var zs = new ZipOutputStream(File.Create(ArchivePath)))
                {
                    zs.PutNextEntry(new ZipEntry(name));
                    ms.CopyTo(zs);
                    zs.CloseEntry();
                }
                return;
            }
            using (var zip = new ZipFile(ArchivePath))
            {
                zip.BeginUpdate();
                // CommitUpdate reads the buffered memory stream through this data source.
                zip.Add(new StreamDataSource(ms), name);
                zip.CommitUpdate();
            }
        }

        private class StreamDataSource : IStaticDataSource
        {
            private readonly Stream stream;
            public StreamDataSource(Stream stream) { this.stream = stream; }
            public Stream GetSource() => stream;
        }

        internal static bool IsArchiveName(string path)
        {
            var ext = Path.GetExtension(path ?? "");
            return ext.Equals(GdmlSaver.PackedExtension, StringComparison.OrdinalIgnoreCase) || ext.Equals(".zip", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// "|" separates the archive and the entry in the text used for error messages.
        /// </summary>
        public override string ToString() => IsFile ? FilePath : IsInArchive ? ArchivePath + "|" + PathInArchive : ArchivePath;
    }
}
