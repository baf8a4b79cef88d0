/*
 * Holds a link configuration name and an optional custom link DLL value, writes them to XML, reads
 * them back and reports the object to a visitor. A new instance starts with "Standard" and no DLL.
 * GetElement writes the DLL entry only when it is non-null. ReadFromXML sets the name to an empty
 * string when its element is absent, but leaves the DLL as it was.
 */
using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Classes;

namespace EspritTNGCustomDataIO.Classes
{
    public sealed class Configuration : _CustomDataItem
    {
        #region fields

        // INFO: Always add new properties at the end of this data part => namespace compatibility
        private string _linkConfigurationName;
        /// <summary>
        /// Null means no DLL is configured, and GetElement then writes no CustomLinkDLL entry.
        /// </summary>
        private string _CustomLinkDLL;

        #endregion

        #region constructors

        public Configuration()
        {
            _linkConfigurationName = "Standard";
            _CustomLinkDLL = null;
        }

        #endregion

        #region properties

        public string LinkConfigurationName
        {
            get { return this._linkConfigurationName; }
            set { this._linkConfigurationName = value; this.OnPropertyChanged("LinkConfigurationName"); }
        }

        public string CustomLinkDLL
        {
            get { return _CustomLinkDLL; }
            set { _CustomLinkDLL = value; this.OnPropertyChanged("CustomLinkDLL"); }
        }

        #endregion

        #region methods

        public override XElement GetElement()
        {
            XElement elt = CreateElement();

            elt.AddData(this, "LinkConfigurationName");
            if (this.CustomLinkDLL != null)
                elt.AddData(this, "CustomLinkDLL");

            return elt;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            // A missing name element gives "", not the constructor's "Standard".
            this._linkConfigurationName = elt.TryFindElement(nsmgr, "c:LinkConfigurationName", out string val) ? val : "";
            // When the element is absent, the DLL keeps its current value instead of being reset
            // to null.
            if (elt.TryFindElement(nsmgr, "c:CustomLinkDLL", out val))
                this._CustomLinkDLL = val;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitConfigurations(this);
        }
        #endregion
    }
}
