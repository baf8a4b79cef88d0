/*
 * Backs the Add or Remove Buttons drop-down of a quick customize tool. The base agent is built
 * with the tool's toolbars manager, and that manager supplies the menu image list, the popup
 * appearance and the AddRemoveToolsMenu role. The agent makes its own popup control, sized from
 * its menu items, and drops down only when at least one item is visible. A pending drop-down that
 * is cancelled is handed back to the owning tool, and the left arrow key closes the drop-down.
 */
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region AddRemoveButtonsAgent class

	/// <summary>
	/// A <see cref="MenuItemMenuAgentBase"/> that shows the "Add or Remove Buttons" menu of a
	/// <see cref="QuickCustomizeTool"/>: one checked item per tool of the toolbar, then the reset and customize items.
	/// </summary>
	internal class AddRemoveButtonsAgent : MenuItemMenuAgentBase
	{
		private QuickCustomizeTool quickCustomizeTool;

		#region Constructor

		public AddRemoveButtonsAgent( QuickCustomizeTool quickCustomizeTool )
			: base( quickCustomizeTool.ToolbarsManager )
		{
			this.quickCustomizeTool = quickCustomizeTool;
		}

		#endregion Constructor

		#region Methods

		#region GetImageList

		protected internal override System.Windows.Forms.ImageList GetImageList( object context )
		{
			return this.ToolbarsManager.ImageListMenuResolved;
		}
		#endregion GetImageList

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			AddRemoveButtonsPopupControl popupControl = new AddRemoveButtonsPopupControl( this );
			// The size is set here, from the agent's items, so the returned popup already fits
			// them.
			popupControl.Size = this.CalculateRequiredDropDownSize();

			return popupControl;
		}
		#endregion GetPopupControl

		#region HideNonRecentlyUsedItems

		protected internal override bool HideNonRecentlyUsedItems
		{
			// False keeps every tool listed, however rarely it has been used.
			get { return false; }
		}
		#endregion HideNonRecentlyUsedItems

		#region OkToDropDown

		protected internal override bool OkToDropDown
		{
			// With no visible item there is nothing to list, so the menu does not drop down.
			get { return this.VisibleMenuItemCount != 0; }
		}
		#endregion OkToDropDown

		#region OnPendingDropDownCancelled

		protected internal override void OnPendingDropDownCancelled( )
		{
			// Cancellation goes to the tool so it can close the menu it opened.
			this.QuickCustomizeTool.CloseAddRemoveButtonsMenu();
		}
		#endregion OnPendingDropDownCancelled

		#region ProcessLeftArrowKey

		protected internal override bool ProcessLeftArrowKey()
		{
			this.CloseDropDown( false );
			// True marks the key as handled.
			return true;
		}
		#endregion ProcessLeftArrowKey

		#region ResolveMenuAppearance

		protected internal override void ResolveMenuAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, object context)
		{
			this.ToolbarsManager.ResolvePopupAppearance( this.QuickCustomizeTool, this.UIRole, ref appearance, ref requestedProps );
		}
		#endregion ResolveMenuAppearance

		#region ShouldShowAddRemoveCheckColumn

		protected internal override bool ShouldShowAddRemoveCheckColumn(object context)
		{
			return true;
		}
		#endregion ShouldShowAddRemoveCheckColumn

		#endregion Methods

		#region Infragistics Internal

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				// Without a manager there is no role to look up, so null is returned instead of
				// failing.
				return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.AddRemoveToolsMenu) : null;
			}
		}

		internal QuickCustomizeTool QuickCustomizeTool
		{
			get { return this.quickCustomizeTool; }
		}

		#endregion Infragistics Internal
	}
	#endregion AddRemoveButtonsAgent class
}
