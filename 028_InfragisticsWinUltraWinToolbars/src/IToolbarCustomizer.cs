/*
 * Declares what a customizer object must provide: read-only flags on what may be shown or changed,
 * hit tests on screen points and window handles, callbacks for clicks on ribbon, gallery and
 * toolbar parts, paired drag start and end calls, context menus and modal dialogs. Implementers
 * must also be disposable, since the interface extends IDisposable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The customizer a toolbars manager talks to while it is in customize mode: it is told what the user clicks and drags, and decides what may be customized.
	/// </summary>
	internal interface IToolbarCustomizer : IDisposable
	{
		/// <summary>
		/// These flags are read-only, since the interface declares no setters, so any change to
		/// them comes from the implementer.
		/// </summary>
		bool AllowToolCustomization { get; }
		IWin32Window DialogOwner { get; }
		bool ExpandToolbarsToDisplayAllTools { get; }
		bool IsEnabled { get; }
		object SelectedObject { get; }
		bool ShouldDisplayDesignerButtons { get; }
		bool ShouldDisplayRibbonAddButtons { get; }
		bool ShouldDisplayToolbarList { get; }

		void CloseToolContextMenus();
		void DisplayNewToolContextMenu(Design.NewToolPlaceHolderTool placeHolder, Point screenPt);
		void DisplayToolContextMenu(ToolBase tool, Point pt);
		/// <summary>
		/// This overload also takes a rectangle and a drop-down position for placing the menu.
		/// </summary>
		void DisplayToolContextMenu(ToolBase tool, Point pt, Rectangle exclusionRect, DropDownPosition dropdownPosition);
		void DisplayToolbarList(Point screenPt);
		/// <summary>
		/// This takes the same DragItemType as DragItemStart below, so an implementer can match
		/// each end to its start.
		/// </summary>
		void DragItemEnd(DragItemType itemType);
		void DragItemStart(DragItemType itemType);
		bool IsCustomizeDialogHandle(IntPtr handle);
		bool IsPointInCurrentOpenSubForm(Point screenPt);
		bool IsPointOverCustomizer(Point screenPt);
		bool IsPointOverPopupMenu(Point screenPt);
		void OnApplicationMenuButtonClicked();
		void OnContextualTabGroupClicked(ContextualTabGroup group);
		void OnEnterCustomizeMode(UltraToolbarsManager managerBeingDesigned);
		void OnExistingToolsInserted(ToolsCollectionBase destination);
		void OnExitCustomizeMode();
		void OnGalleryFilterClicked(GalleryToolItemGroupFilter filter);
		void OnGalleryGroupClicked(GalleryToolItemGroup group);
		void OnGalleryItemClicked(GalleryToolItem item);
		void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint);
		void OnNewToolAdded(ToolBase tool);
		void OnRibbonGroupClicked(RibbonGroup group);
		void OnTabClicked(RibbonTab tab);
		void OnToolbarClicked(UltraToolbarBase toolbar);
		void OnToolbarsManagerInitialized(UltraToolbarsManager manager);
		void SetCapture(bool capture);
		bool ShouldDisplayInsertionPoint(ToolBase tool, UIElement toolElement);
		bool ShouldDisplayNewToolPlaceHolder(object toolsOwner);
		/// <summary>
		/// Returns the DialogResult of the shown form.
		/// </summary>
		DialogResult ShowDialog(Form form);
	}
}
