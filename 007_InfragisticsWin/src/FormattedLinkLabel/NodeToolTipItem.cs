/*
 * Decides for each UI element whether it gets a tooltip item, and supplies the tooltip text.
 * SetToolTipItem attaches an instance unless the element lies inside a tooltip or the owning
 * editor turns title tooltips off, and GetToolTipInfo later fills in the node's resolved title.
 * The item holds no element reference and reads everything from the element passed in.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using Infragistics.Win;
    using System.Drawing;

    internal class NodeToolTipItem : IToolTipItem
    {
        private NodeToolTipItem() { }

        /// <summary>
        /// The current item is read before the property is cleared so it can be reattached instead
        /// of allocated again; the early returns leave the element with no tooltip item.
        /// </summary>
        internal static void SetToolTipItem(UIElement elem)
        {
            NodeToolTipItem tii = elem.ToolTipItem as NodeToolTipItem;

            // Except for a reusable ToolTip, we should not retain 
            // references to elements.
            //
            elem.ToolTipItem = null;

            EmbeddableUIElementBase ui = (EmbeddableUIElementBase)elem.GetAncestor(typeof(EmbeddableUIElementBase));
            if (null != ui && ui.IsToolTip)
            {
                return;
            }

            // Use the ancestor element found above to get the editor rather than
            // walking up the element tree a second time.
            FormattedLinkEditor editor = null != ui ? ui.Editor as FormattedLinkEditor : null;
            if (null != editor && DefaultableBoolean.False == editor.ShowTitleToolTips)
            {
                return;
            }

            if (null == tii)
            {
                tii = new NodeToolTipItem();
            }
            elem.ToolTipItem = tii;
        }

        private static string GetToolTip(UIElement elem)
        {
            NodeBase node = null == elem ? null : FormattedTextUIStateInfo.GetNode(elem) as NodeBase;
            if (null == node)
            {
                return null;
            }
            return node.TitleResolved;
        }

        internal static bool HasToolTip(UIElement elem)
        {
            string title = GetToolTip(elem);
            return null != title && title.Length > 0;
        }

        #region IToolTipItem Members

        /// <summary>
        /// With an empty or missing title, the default info is returned unchanged.
        /// </summary>
        ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
        {
            string title = GetToolTip(element);
            if (null != title && title.Length > 0)
            {
                toolTipInfoDefault.ToolTipText = title;
                toolTipInfoDefault.DelayUntilMouseHover = true;
            }
            return toolTipInfoDefault;
        }

        #endregion
    }
}
