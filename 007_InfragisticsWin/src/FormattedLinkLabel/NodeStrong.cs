namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// This node represents a 'strong' or bolded text region
    /// </summary>
    internal class NodeStrong : NodeBold
    {
        #region Constants
        /// <summary>
        /// Xml counterpart of strong node
        /// </summary>
        public new const string XML_ELEMENT_NAME = "strong";

        #endregion

        #region Properties
        public override string    XmlElementName
        {
            get
            { return NodeStrong.XML_ELEMENT_NAME; }
        }
            #endregion
    
    }
}
