using System.Text;
using System.Collections.Generic;

using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Represents the invisible top/root node of a fomatted node.
    /// </summary>
    internal class NodeRoot : NodeBlock
    {
        #region Constants

        /// <summary>
        /// Null means the root has no element of its own unless XmlElementName finds attributes to
        /// write.
        /// </summary>
        public const string XML_ELEMENT_NAME = null;

        #endregion

        #region Constructors and Destructors

        public NodeRoot()
            : base()
        {
        }

        #endregion

        #region Base Class Overrides

        private StyleInfo.MarginsInfo defaultPadding;

        internal const int DefaultLeftPadding = 2;
        internal const int DefaultRightPadding = 2;

        public override StyleInfo.MarginsInfo DefaultPadding
        {
            // glyphs and text are flush against their control containers
            // border and need a default left and right padding of 2.
            get
            {
                // Built once and shared by every later call.
                if (defaultPadding == null)
                {
                    defaultPadding = new StyleInfo.MarginsInfo(DefaultLeftPadding, 0,
                                                               DefaultRightPadding, 0);
                }

                return defaultPadding;
            }
        }

        public override string XmlElementName
        {
            // If no style is defined & root set to WrapText == FormattingOption.Default then we don't need 
            // a root xml element, otherwise we do to store style & wrap info (wrap could be false.)
            get
            {
                // Wraps the content in a "p" element only when a style or wrap setting actually
                // produces attributes.
                if (this.HasStyle || this.WrapText != DefaultableBoolean.Default)
                {
                    StringBuilder attributes = new StringBuilder();
                    this.GetAttributes(attributes);

                    if (attributes.Length > 0)
                        return NodeParagraph.XML_ELEMENT_NAME;
                }

                return null;
            }
        }

        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            // Runs after base resolution so ForeColor is already known when it is copied into
            // ForeColorDisabled.
            base.ResolveSelfAppearance(ref appData, ref info);

            // Sometimes a label does not have a DisabledForeColor color set. In the case, we want to change the 
            // foreColor even if the element is disabled. We usee the following patterns elsewhere.
            //
            if (info.UIStateInfo != null
                 && appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
                 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled)
                 && info.UIStateInfo.UseForeColorWhenDisabled
                 && (info.flags & AppearancePropFlags.ForeColorDisabled) != 0)
            {
                // Clearing the flag stops ancestors from overriding the copied disabled colour.
                info.flags &= ~AppearancePropFlags.ForeColorDisabled;
                appData.ForeColorDisabled = appData.ForeColor;
            }
        }

        #endregion

        #region Private/Internal Methods

        /// <summary>
        /// Walks every successor node rather than recursing through children, so each descendant is
        /// reset.
        /// </summary>
        internal override void ResetMeasurementCacheHelper(TextMeasureCacheCategory textMeasureCacheCategories)
        {
            // When the root node's measurement cache is reset, it should iterate over all of its children.
            for (NodeBase node = this.GetSuccessor(); node != null; node = node.GetSuccessor())
            {
                node.ResetMeasurementCacheHelper(textMeasureCacheCategories);
            }
        }
        #endregion Private/Internal Methods

        #region Public/Private/Internal Members, etc (properties, fields, classes etc)

        /// <summary>
        /// Returns an indented text dump of the node tree, one node per line, indented by nesting
        /// depth.
        /// </summary>
        internal string Tree
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                int level = 0;
                DumpNodes(sb, this.ChildNodes, ref level);

                string tree = sb.ToString();
                return tree;
            }
        }

        /// <summary>
        /// level sets the indent width and is restored after each child subtree.
        /// </summary>
        private static void DumpNodes(StringBuilder sb, IEnumerable<NodeBase> nodes, ref int level)
        {
            string indent = string.Empty.PadRight(level, ' ');

            foreach (NodeBase node in nodes)
            {

                NodeParagraph nodeP = node as NodeParagraph;
                NodeText nodeText = node as NodeText;
                NodeSpan nodeSpan = node as NodeSpan;

                string s = null;
                if (nodeP != null)
                    s = string.Format("<p> ({0})", nodeP.Style.GetStyleString());
                    
                else if (nodeText != null)
                    s = string.Format("'{0}'", nodeText.Text);
                else if (nodeSpan != null)
                {
                    string styles = nodeSpan.Style.GetStyleString();
                    if (string.IsNullOrEmpty(styles))
                        styles = "no style";
                    s = string.Format("<span> ({0})", styles);
                }
                else
                    s = node.GetType().Name;

                sb.AppendLine(string.Format("{0}{1}", indent, s));

                if (node.HasChildNodes)
                {
                    level++;
                    DumpNodes(sb, node.ChildNodes, ref level);
                    level--;
                }


            }
        }
        #endregion Public/Private/Internal Members (properties, fields, classes etc)
    }
}
