/*
 * Draws only the top edge of a group box content area border, as a solid line, and only when the
 * owning group box resolves to a border style other than None. GetPhasesToFilter asks for the
 * BeforeDrawBorders phase just for content area border elements, and DrawElement then draws that
 * edge and returns true.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.Misc.GroupBox
{
	/// <summary>
	/// Draw filter that draws the top border of the content area border of an <see cref="Infragistics.Win.Misc.UltraGroupBox"/>.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class InternalDialogGroupboxHeaderUIElementDrawfilter : IUIElementDrawFilter
	{
		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			
			GroupBoxContentAreaBorderUIElement groupboxborder = drawParams.Element as GroupBoxContentAreaBorderUIElement;

			// A border element with no group box, or one whose box has no border, falls through
			// and returns false.
			if (null != groupboxborder && null != groupboxborder.GroupBox &&
				groupboxborder.GroupBox.BorderStyleResolved != GroupBoxBorderStyle.None)
			{
				groupboxborder.DrawSolidBordersHelper(ref drawParams, Border3DSide.Top);

				return true;
			}

			return false;
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is GroupBoxContentAreaBorderUIElement)
				return DrawPhase.BeforeDrawBorders;

			return DrawPhase.None;
		}
	}
}
