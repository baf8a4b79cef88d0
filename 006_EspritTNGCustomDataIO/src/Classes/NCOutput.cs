using System.Xml;
using System.Xml.Linq;
using System.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Represents an output describing the generation of a NC file.
    /// </summary>
    public sealed class NCOutput : _CustomDataItem
    {
        private bool _enable;

        /// <summary>
        /// Constructor
        /// </summary>
        public NCOutput()
        {
            _enable = true;
            PostProcessors = new ObservableCollection<PostProcessor>();
            // Changes to the collection are passed on through OnCollectionChanged.
            PostProcessors.CollectionChanged += OnCollectionChanged;
            NCFile = new NCFile();
        }

        /// <summary>
        /// Gets or sets a boolean that specifies whether to process this item (generate NC file) or not.
        /// </summary>
        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
                OnPropertyChanged(nameof(Enable));
            }
        }

        /// <summary>
        /// Gets the post processors to apply. One instruction per specified post-processor will be generated.
        /// </summary>
        public ObservableCollection<PostProcessor> PostProcessors { get; }

        /// <summary>
        /// Gets the NCFile object which is used to generate the file name of the NC-file generated.
        /// </summary>
        public NCFile NCFile { get; }


        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();

            root.AddData(this, nameof(Enable));
            var postProcessorsElement = CreateElement(nameof(PostProcessors));
            foreach (var item in PostProcessors)
            {
                // Only each post processor's FileName is written, as a FileName child of
                // PostProcessors; no other PostProcessor state is saved.
                postProcessorsElement.AddDataWithContent(this, "FileName", item.FileName);
            }
            root.Add(postProcessorsElement);
            root.AddData(NCFile);

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitNCOutput(this);
            // NCFile is visited before the post processors, and both after this item itself.
            NCFile.Accept(visitor);

            foreach (var postProcessor in PostProcessors)
            {
                postProcessor.Accept(visitor);
            }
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
            bool enableData;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(Enable)}", out enableData))
            {
                this._enable = enableData;
            }

            XmlElement fileNameElement;
            // Read post processors are appended to the existing collection and the collection is
            // not cleared first, so reading twice into one object duplicates entries.
            if (elt.TryFindElement(nsmgr, $"c:{nameof(PostProcessors)}/c:FileName", out IEnumerable<XmlElement> postProcessors))
            {
                foreach (var item in postProcessors)
                {
                    PostProcessor postProcessor = new PostProcessor() { FileName = item.InnerText };
                    PostProcessors.Add(postProcessor);
                }
            }
            if (elt.TryFindElement(nsmgr, $"c:{nameof(NCFile)}", out fileNameElement))
            {
                this.NCFile.ReadFromXML(fileNameElement, nsmgr, errors, preV1);
            }
        }
    }
}
