/*
 * Owner side of a drop-down resize handle: it supplies the display style, the handle style and the
 * preferred size, scales sizes up or down, and gets a call before a resize starts and after it
 * ends.
 */
using System.Drawing;

namespace Infragistics.Win
{
	public interface IDropDownResizeHandleOwner
	{
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		void FireAfterDropDownResize();
		void FireBeforeDropDownResizeStart();
		Size GetScaledSize(Size originalSize, bool scaleDown);
		Size PreferredDropDownSize { get; set; }
		/// <summary>
		/// Both arguments pass by ref, so the owner writes appearance values and flags straight
		/// into the caller's structs.
		/// </summary>
		void ResolveDropDownResizeHandleAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags appearancePropFlags);
		DropDownResizeHandleStyle DropDownResizeHandleStyleResolved { get; }
	}
}
