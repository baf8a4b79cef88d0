using System;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using System.ComponentModel;
using EspritTNGCustomDataIO.Enums;
using System.IO;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// With this object, you configure the path and the name of the output file.
    /// </summary>
    public sealed class NCFile : _CustomDataItem
    {
        private string _folderName;
        private string _documentName;
        private string _fileExtension;

        /// <summary>
        /// Constructor
        /// </summary>
        public NCFile()
        {
            _folderName = "<NCCodeDirectory>";
            _documentName = "<DocumentName>";
            _fileExtension = "nc";
        }

        /// <summary>
        /// Gets or sets the path for the output file.
        /// </summary>
        public string FolderName
        {
            get
            {
                return _folderName;
            }
            set
            {
                _folderName = value;
                OnPropertyChanged(nameof(FolderName));
            }
        }

        /// <summary>
        /// Gets or sets the NCFile name for the output file. For information about place holders for the current file name and the work directory, see Path.
        /// </summary>
        public string DocumentName
        {
            get
            {
                return _documentName;
            }
            set
            {
                _documentName = value;
                OnPropertyChanged(nameof(DocumentName));
            }
        }

        /// <summary>
        /// Gets or sets the string which contains the file extension for the output file. 
        /// </summary>
        public string FileExtension
        {
            get
            {
                return _fileExtension;
            }
            set
            {
                _fileExtension = value;
                OnPropertyChanged(nameof(FileExtension));
            }
        }

        /// <summary>
        /// Gets or sets the full path for the output file. 
        /// </summary>
        [Browsable(false)]
        public string Path
        {
            get
            {
                // The parts are escaped before Path.Combine so placeholder characters such as '<'
                // and '>' do not make Combine throw for invalid path characters, then unescaped
                // again. Example: "<NCCodeDirectory>", "<DocumentName>", "nc" gives
                // "<NCCodeDirectory>\<DocumentName>.nc".
                string folderName = Uri.EscapeDataString(_folderName);
                string documentName = Uri.EscapeDataString(_documentName);
                string finalPath = System.IO.Path.Combine(folderName, documentName + "." + _fileExtension);
                return Uri.UnescapeDataString(finalPath);
            }
            set
            {
                // The private fields are set first and the properties only for fallbacks, so
                // PropertyChanged is raised only when a part falls back to its default or the
                // extension loses its dot.
                // The value is escaped, except for directory and volume separators, so placeholder characters
                // such as '<' and '>' do not make the Path helpers throw; each part is unescaped again.
                string escapedValue = EscapePathKeepingSeparators(value);
                this._folderName = UnescapePathPart(System.IO.Path.GetDirectoryName(escapedValue));
                if (string.IsNullOrEmpty(this.FolderName))
	            {
                    this.FolderName = "<NCCodeDirectory>";
	            }
                this._documentName = UnescapePathPart(System.IO.Path.GetFileNameWithoutExtension(escapedValue));
                if (string.IsNullOrEmpty(this.DocumentName))
                {
                    this.DocumentName = "<DocumentName>";
                }
                // GetExtension returns the extension with its leading dot, for example ".nc",
                // which is stripped below so the stored extension never starts with a dot.
                this._fileExtension = UnescapePathPart(System.IO.Path.GetExtension(escapedValue));
                if (string.IsNullOrEmpty(this.FileExtension))
                {
                    this.FileExtension = "nc";
                }
                // This runs after the fallback, so the default "nc" passes through unchanged.
                if (this.FileExtension.StartsWith("."))
                {
                    this.FileExtension = this.FileExtension.Substring(1);
                }
            }
        }

        private static string EscapePathKeepingSeparators(string path)
        {
            if (path == null)
            {
                return null;
            }
            return Uri.EscapeDataString(path).Replace("%5C", "\\").Replace("%2F", "/").Replace("%3A", ":");
        }

        private static string UnescapePathPart(string part)
        {
            return part == null ? null : Uri.UnescapeDataString(part);
        }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();

            root.AddData(this, nameof(FolderName));
            root.AddData(this, nameof(DocumentName));
            root.AddData(this, nameof(FileExtension));

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitNCFile(this);
        }

        /// <summary>
        /// Reads the content from the XmlElement
        /// </summary>
        /// <param name="elt">The element containing the information</param>
        /// <param name="nsmgr">An XmlNamespaceManager</param>
        /// <param name="errors">The string builder to which error messages must be appended</param>
        /// <param name="preV1">Data from a 1.0 document ?</param>
        public override void ReadFromXML(System.Xml.XmlElement elt, System.Xml.XmlNamespaceManager nsmgr, 
            StringBuilder errors, bool preV1)
        {
            string data;
            // Fields are assigned directly, so reading does not raise PropertyChanged.
            if (elt.TryFindElement(nsmgr, $"c:{nameof(FolderName)}", out data))
            {
                this._folderName = data;
            }
            if (elt.TryFindElement(nsmgr, $"c:{nameof(DocumentName)}", out data))
            {
                this._documentName = data;
            }
            if (elt.TryFindElement(nsmgr, $"c:{nameof(FileExtension)}", out data))
            {
                this._fileExtension = data;
            }
        }

    }
}
