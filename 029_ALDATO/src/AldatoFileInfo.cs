using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Xml.XPath;
using ALDATO.Properties;
using ICSharpCode.SharpZipLib.Zip;

namespace ALDATO
  {
    /// <summary>
    /// File information class with support for zip (gds) files
    /// </summary>
    internal class AldatoFileInfo
      {
        /// <summary>
        /// Path to the file that initiated this class.
        /// </summary>
        private string _originalPath;

        /// <summary>
        /// Name of the file (no path).
        /// </summary>
        private string _name;

        /// <summary>
        /// True when the file exists on disk or the entry exists in the archive.
        /// </summary>
        private bool _exists;

        /// <summary>
        /// Path to the archive.
        /// </summary>
        private string _archivePath;

        /// <summary>
        /// For an entry, path to the entry in the archive
        /// otherwise <code>null</code>.
        /// </summary>
        private string _pathInArchive;

        /// <summary>
        /// Size of the entry in the archive, otherwise <code>null</code>.
        /// </summary>
        private long? _size;

        /// <summary>
        /// Date of the entry in the archive, otherwise <code>null</code>.
        /// </summary>
        private DateTime? _date;

        /// <summary>
        /// Icon to be used with the file
        /// </summary>
        private Bitmap _icon;

        /// <summary>
        /// Construct both file and archive entry information
        /// </summary>
        /// <param name="fileName">Full stream-path name to the file</param>
        public AldatoFileInfo(string fileName)
          {
            // Resolves a path that may run through a zip archive: walks the path one segment at a
            // time and stops at the first segment that is a file.
            _exists = false;
            if (fileName == null) throw new ArgumentNullException(Protection.StringTable.fx(6743));

            // Determine whether phisical file name or stream
            bool useStreamName = fileName.StartsWith(Protection.StringTable.fx(6760));

            // Kept unchanged; the split below is only for probing the disk.
            _originalPath = fileName;

            _name = Path.GetFileName(fileName);
            // Empty entries are dropped, so doubled or trailing separators do not create empty
            // segments.
            string[] split = _originalPath.Split
              (
                new char[]
                  {
                    Path.DirectorySeparatorChar, //'\\'
                    Path.AltDirectorySeparatorChar //'/'
                  },
                StringSplitOptions.RemoveEmptyEntries
              );

            int i = 0;
            if (useStreamName)
              {
                // For stream names the prefix is put back on the first segment and probing starts
                // at the second, so the prefix alone is never tested as a path.
                split[0] = Protection.StringTable.fx(6760) + split[0];
                i = 1;
              }

            // As long as directories
            for (; i < split.Length; ++i)
              {
                // Rebuilds the prefix up to segment i, e.g. segments a, b, c with i = 1 give the
                // path for a and b.
                string path = string.Join(Protection.StringTable.fx(6765), split.Where((s, i_) => i_ <= i).ToArray());

                if (Directory.Exists(path))   // is path a directory
                  {
                    // do nothing in this case
                  }
                else if (File.Exists(path))   // is path a file
                  {
                    _exists = true;

                    // Whatever follows the file segment is taken as the entry path inside it,
                    // empty when the file is the last segment.
                    string entryName = string.Join(Protection.StringTable.fx(6765), split.Where((s, j) => j > i).ToArray());

                    using (FileStream instream = File.OpenRead(path))
                      {
                        BinaryReader _stream = new BinaryReader(instream);

                        uint magic = 0;
                        // A file shorter than four bytes leaves magic at 0 and is handled as a
                        // plain file.
                        try { magic = _stream.ReadUInt32(); }
                        catch { }

                        // reset position
                        instream.Seek(0, SeekOrigin.Begin);

                        // check for ZIP magic
                        if (magic == 0x04034b50) // Local file header signature
                          {
                            _archivePath = path;
                            if (string.IsNullOrEmpty(entryName))   // path is archive
                              {
                                // Note: entryName is null or "", but has to be either null or non-empty string.
                                //do nothing
                              }
                            else                                   // path is an entry in an archive
                              {
                                _pathInArchive = entryName.Replace('\\', '/');

                                // Reuses the open stream, which was rewound above, so the archive
                                // is read from its start.
                                ZipFile archive = new ZipFile(instream);
                                int index = archive.FindEntry(_pathInArchive, true);

                                // When the entry is absent all archive fields are cleared, so
                                // IsFile is true and Exists is false.
                                _exists = index != -1;
                                if (_exists)
                                  {
                                    ZipEntry entry = archive[index];
                                    _size = entry.Size;
                                    _date = entry.DateTime;

                                    // Only the matching entry is opened to choose its icon.
                                    DetermineFileFormat(archive.GetInputStream(entry));
                                  }
                                else
                                  {
                                    _archivePath = null;
                                    _pathInArchive = null;
                                    _size = null;
                                    _date = null;
                                  }
                              }
                          }
                        else if (magic == 0x20534223)
                          {
                            // read the header
                            long position0 = instream.Seek(0, SeekOrigin.Begin);
                            byte[] data = new byte[15];
                            // Compares the first 15 bytes as ASCII; a shorter file leaves zero
                            // bytes at the end and will not match.
                            int length = instream.Read(data, 0, data.Length);
                            // reset position
                            instream.Seek(0, SeekOrigin.Begin);

                            // Skip the file unless the header matches
                            if (System.Text.Encoding.ASCII.GetString(data) != Protection.StringTable.fx(6768))
                              {
                                // do nothing
                              }
                            else
                              {
                                _icon = Resources.GDZ.ToBitmap();
                              }
                          }
                        else
                          {
                            // Any other file is parsed as XML to choose its icon; non-XML content
                            // gets no icon.
                            DetermineFileFormat(instream);
                          }
                      }
                  }
                else if (Path.GetExtension(path).Equals(Protection.StringTable.fx(2249), StringComparison.InvariantCultureIgnoreCase))
                  {
                    // A segment that does not exist but has this extension is kept as the archive
                    // path, and walking stops with Exists false.
                    _archivePath = path;
                    return;
                  }
                else
                  {
                    // The first missing segment of any other kind ends the walk; Exists stays
                    // false.
                    break;
                  }
              }
          }

        /// <summary>
        /// Gets the original path.
        /// </summary>
        /// <value>
        /// Path to the original path.
        /// </value>
        public string OriginalPath
          {
            get
              {
                return _originalPath;
              }
          }

        /// <summary>
        /// Gets the name of the file (no path).
        /// </summary>
        /// <value>
        /// File name.
        /// </value>
        public string Name
          {
            get
              {
                return _name;
              }
          }

        /// <summary>
        /// Determines whether the file actually exists.
        /// </summary>
        /// <value>
        /// <code>true</code> if exists; otherwise, <code>false</code>.
        /// </value>
        public bool Exists
          {
            get
              {
                return _exists;
              }
          }

        /// <summary>
        /// Provides quick access to determine whether a file exists
        /// </summary>
        /// <param name="path">Path to the file or archive entry</param>
        /// <returns>True if the file or entry exists</returns>
        public static bool FileExists(string path)
          {
            // Any exception from probing counts as missing instead of reaching the caller.
            bool result = false;

            try
              {
                AldatoFileInfo info = new AldatoFileInfo(path);
                result = info.Exists;
              }
            catch (Exception)
              {
              }

            return result;
          }

        /// <summary>
        /// Gets the path to the archive.
        /// </summary>
        /// <value>
        /// Archive path.
        /// </value>
        public string ArchivePath
          {
            get
              {
                return _archivePath;
              }
          }

        /// <summary>
        /// Gets or sets the path to the entry in the archive.
        /// </summary>
        /// <value>
        /// Path within archive.
        /// </value>
        public string PathInArchive
          {
            get
              {
                return _pathInArchive;
              }
            set
              {
                _pathInArchive = value;
              }
          }

        /// <summary>
        /// Is this a phisical file (not an archive)?
        /// </summary>
        /// <value>
        /// <code>true</code> if this instance is physical file; otherwise, <code>false</code>.
        /// </value>
        public bool IsFile
          {
            get
              {
                // True for plain files and for paths that were never resolved, since both leave
                // the archive path empty.
                return string.IsNullOrEmpty(_archivePath);
              }
          }

        /// <summary>
        /// Is this an archive?
        /// </summary>
        /// <value>
        /// <code>true</code> if this instance is archive; otherwise, <code>false</code>.
        /// </value>
        public bool IsArchive
          {
            get
              {
                return !string.IsNullOrEmpty(_archivePath) && string.IsNullOrEmpty(_pathInArchive);
              }
          }

        /// <summary>
        /// Is this an archive file entry?
        /// </summary>
        /// <value>
        /// <code>true</code> if this instance is in archive; otherwise, <code>false</code>.
        /// </value>
        public bool IsInArchive
          {
            get
              {
                return !string.IsNullOrEmpty(_archivePath) && !string.IsNullOrEmpty(_pathInArchive);
              }
          }

        /// <summary>
        /// Gets the last write time of the file or entry.
        /// </summary>
        /// <value>
        /// Time of the last write.
        /// </value>
        public DateTime LastWriteTime
          {
            get
              {
                // Set only for archive entries; plain files report DateTime.MinValue.
                return _date.HasValue ? (DateTime)_date : DateTime.MinValue;
              }
          }

        /// <summary>
        /// Gets the icon to be used with the file
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public Bitmap Icon
          {
            get
              {
                return _icon;
              }
          }

        /// <summary>
        /// Determines the file format.
        /// </summary>
        /// <param name="stream">Stream with the file contents.</param>
        private void DetermineFileFormat(Stream stream)
          {
            // DTDs are ignored and no resolver is set, so parsing never loads external resources.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            XPathDocument doc;
            try
              {
                using (XmlReader reader = XmlReader.Create(stream, settings))
                    doc = new XPathDocument(reader);
              }
            catch (XmlException)
              {
                // not XML, no icon is chosen
                return;
              }
            XPathNavigator nav = doc.CreateNavigator();

            // check root element
            nav = nav.SelectSingleNode(Protection.StringTable.fx(6437));
            // A file with no matching root makes nav null and gets no icon.
            if (nav == null) return;
            if (nav.Name == Protection.StringTable.fx(6442))
              {
                // legacy format, check toplevel element
                nav = nav.SelectSingleNode(Protection.StringTable.fx(6451));
                // A missing type node is read as an empty string and gets the generic file icon.
                string nodeType = nav == null ? "" : nav.Value;

                if (nodeType == Protection.StringTable.fx(6540))
                  {
                    _icon = Resources.MachineDefinition;
                  }
                else if (nodeType == Protection.StringTable.fx(6575))
                  {
                    _icon = Resources.MachineComponent;
                  }
                else if (nodeType == Protection.StringTable.fx(6608))
                  {
                    _icon = Resources.ControllerDefinition;
                  }
                else
                  {
                    _icon = Resources.GDMLFile16;
                  }
              }
            else if (nav.Name == Protection.StringTable.fx(6649))
              {
                // A root with this name but another namespace gets no icon.
                if (nav.NamespaceURI == Protection.StringTable.fx(6664))
                  {
                    // MachineComponent file is of type .mprj
                    _icon = Resources.MPRJ.ToBitmap();
                  }
              }
          }
      }
  }
