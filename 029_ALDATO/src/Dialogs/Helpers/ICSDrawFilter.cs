/*
 * Adjusts tree node checkboxes just before each node is drawn. Nodes whose Tag is not a row pair
 * lose the checkbox, and row-pair nodes have it disabled when old and new values are equal.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Drawing;
using System.Linq;

namespace ALDATO.Dialogs.Helpers
{
    /// <summary>
    /// Logic for customizing the draw process of Infragistics controls
    /// </summary>
    public class ICSDrawFilter : IUIElementDrawFilter
    {
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Only tree node elements reach DrawElement; every other element draws unfiltered.
            if (!(drawParams.Element is TreeNodeUIElement))
                return DrawPhase.None;

            return DrawPhase.BeforeDrawElement;
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            var nodeElement = drawParams.Element as TreeNodeUIElement;
            var checkBoxElement = nodeElement?.ChildElements?.OfType<NodeCheckBoxUIElement>()?.FirstOrDefault();
            var nodeArea = nodeElement?.ChildElements?.OfType<NodeSelectableAreaUIElement>()?.FirstOrDefault();
            var rowPair = nodeElement?.Node?.Tag as ImportCustomSettings.CustomSettingsRowPair;

            if (checkBoxElement == null || nodeArea == null)
                return false;

            if (rowPair == null)
            {
                // The area is widened before the checkbox is removed so that the selectable region
                // also covers the space the checkbox occupied.
                nodeArea.Rect = Rectangle.Union(nodeArea.Rect, checkBoxElement.Rect);
                nodeElement.ChildElements.Remove(checkBoxElement);
            }
            else
            {
                // Resetting to enabled first means a pair lacking an old or new value always keeps
                // a usable checkbox.
                checkBoxElement.Enabled = true;
                if (rowPair.HasOld && rowPair.New != null)
                    checkBoxElement.Enabled = !rowPair.IsEqual;
            }

            // Returning false lets the default drawing run with the adjusted elements.
            return false;
        }
    }
}
