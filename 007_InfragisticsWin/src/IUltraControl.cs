/*
 * Declares what an Ultra control exposes to its elements: the app-styling component role,
 * creation, cursor and draw filters, a default cursor, mouse enter and leave hooks for elements,
 * flat-mode and theme flags, and a selection manager.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IUltraControl
	{
		Infragistics.Win.AppStyling.ComponentRole ComponentRole { get; }
		IUIElementCreationFilter CreationFilter { get; }
		IUIElementCursorFilter CursorFilter { get; }
		Cursor DefaultCursor { get; }
		IUIElementDrawFilter DrawFilter { get; }
		void FireMouseEnterElement(UIElementEventArgs e);
		void FireMouseLeaveElement(UIElementEventArgs e);
		bool IsFlatMode { get; }
		ISelectionManager SelectionManager { get; }
		bool SupportThemes { get; }
	}
}
