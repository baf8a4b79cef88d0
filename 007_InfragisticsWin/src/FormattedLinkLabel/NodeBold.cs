/*
 * A bold inline node for the "b" element: while appearance is resolved, it sets bold if no nearer
 * node has claimed the bold flag. It converts to a span style of font-weight bold.
 */
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class NodeBold : NodeInline
    {
        #region XML

        public new const string XML_ELEMENT_NAME = "b";
        public override string XmlElementName { get { return XML_ELEMENT_NAME; } }

        #endregion // XML

        #region Base Class Overrides

            #region ResolveAppearance

        /// <summary>
        /// Bold is set only while the FontBold flag is still set, and the flag is then cleared so
        /// inherited styles cannot override it.
        /// </summary>
        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            if ((info.flags & AppearancePropFlags.FontBold) != 0)
            {
                appData.FontData.Bold = DefaultableBoolean.True;
                info.flags = info.flags ^ AppearancePropFlags.FontBold;
            }
            base.ResolveSelfAppearance(ref appData, ref info);
        }

            #endregion // ResolveAppearance

            #region IsFormattingNode

        public override bool IsFormattingNode { get { return true; } }

            #endregion // IsFormattingNode

            #region GetNodeSpanEquivalent

        /// <summary>
        /// Builds a fresh StyleInfo on each call, so callers can change it without affecting this
        /// node.
        /// </summary>
        protected override StyleInfo GetNodeSpanEquivalent()
        {
            StyleInfo result = new StyleInfo();
            result.SetAttribute("font-weight", "bold");
            return result;
        }
            #endregion // GetNodeSpanEquivalent

        #endregion //Base Class Overrides
    }
}
