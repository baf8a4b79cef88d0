/*
 * Holds one post processor file name as a custom data item: setting it raises PropertyChanged,
 * GetElement writes it as a FileName child, and ReadFromXML reads it back.
 */
namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Represents a post processor to apply
    /// </summary>
    public sealed class PostProcessor : _CustomDataItem
    {
        private string _fileName;

        /// <summary>
        /// Gets or sets the file name of the post processor
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                OnPropertyChanged(nameof(FileName));
            }
        }

        public override System.Xml.Linq.XElement GetElement()
        {
            var root = CreateElement();
            root.AddData(this, nameof(FileName));
            return root;
        }

        public override void ReadFromXML(System.Xml.XmlElement elt, System.Xml.XmlNamespaceManager nsmgr,
            System.Text.StringBuilder errors, bool preV1)
        {
            string data;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(FileName)}", out data))
            {
                // Writes the field directly, so loading raises no PropertyChanged; without a
                // FileName element the old value, null by default, stays.
                this._fileName = data;
            }
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            // The base visit runs before VisitPostProcessor.
            base.Accept(visitor);
            visitor.VisitPostProcessor(this);
        }
    }
}
