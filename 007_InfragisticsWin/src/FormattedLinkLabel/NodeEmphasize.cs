/*
 * An italic inline node for the "em" element; apart from its element name it behaves like its
 * italics base.
 */
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class NodeEmphasize : NodeItalics
    {
        #region XML

        public new const string XML_ELEMENT_NAME = "em";
        public override string XmlElementName { get { return XML_ELEMENT_NAME; } }

        #endregion // XML
    }
}
