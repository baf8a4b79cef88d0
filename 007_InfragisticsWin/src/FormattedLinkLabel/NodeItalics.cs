/*
 * Marks a run of text as italic: during appearance resolution it fills in italic font data while
 * still unresolved, and it can be expressed as an equivalent span style carrying font-style
 * italic.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// This node represents a italicized text region
    /// </summary>
    internal class NodeItalics : NodeInline
    {
        #region Constants

        /// <summary>
        /// XML counterpart of Italics node
        /// </summary>
        public const string XML_ELEMENT_NAME = "i";

        #endregion

        #region Appearance Resolution

        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            // Only acts while the italic flag is still pending; clearing it afterwards marks
            // italic as resolved, so the base resolution that follows does not change it.
            if ((info.flags & AppearancePropFlags.FontItalic) != 0)
            {
				appData.FontData.Italic = DefaultableBoolean.True;

                // unset italic if it were not resolved for the root element
                info.flags &= ~AppearancePropFlags.FontItalic;
            }

            base.ResolveSelfAppearance(ref appData, ref info);
        }
        #endregion

        #region Properties

        public override string XmlElementName
        {
            get
            {
                return NodeItalics.XML_ELEMENT_NAME;
            }
        }

        #endregion

        #region Base Class Overrides

        public override bool IsFormattingNode
        {
            get
            {
                return true;
            }
        }

        protected override StyleInfo GetNodeSpanEquivalent()
        {
            // A new StyleInfo is built on each call, so a caller may change the result without
            // affecting this node.
            StyleInfo styleInfo = new StyleInfo();
            styleInfo.SetAttribute("font-style", "italic");

            return styleInfo;
        }
        #endregion
    }
}
