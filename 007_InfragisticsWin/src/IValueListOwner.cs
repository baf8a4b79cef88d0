/*
 * Declares what a value list needs from its owner: the controls it sits on, images and their size,
 * scroll bar look and style, and its list appearance. It also declares the callbacks the owner
 * receives on close-up, focus, selection change and committed selection.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	public interface IValueListOwner
	{
		Control Control { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		Control EditControl { get; }
		ImageList ImageList { get; }
		bool IsDropDownList { get; }
		void OnCloseUp();
		void OnListGotFocus();
		void OnSelectedItemChanged();
		void OnSelectionChangeCommitted();
		void ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps);
		ScrollBarLook ScrollBarLook { get; }
		ScrollBarViewStyle ScrollBarViewStyle { get; }
		Size SizeOfImages { get; }
		IUltraControl UltraControl { get; }
		ValueListsCollection ValueLists { get; }
	}
}
