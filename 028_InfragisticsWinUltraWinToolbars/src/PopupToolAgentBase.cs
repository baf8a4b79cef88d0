using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The base of the menu agents that drop down a popup tool: it keeps the tool and the control the popup was shown for.
	/// </summary>
	internal abstract class PopupToolAgentBase : MenuItemMenuAgentBase
	{
		#region Member Variables

		private PopupToolBase popupTool;
		private Control sourceControl;

		#endregion Member Variables

		#region Constructor

		protected PopupToolAgentBase(PopupToolBase popupTool)
			: base(popupTool == null ? null : popupTool.ToolbarsManager)
		{
			this.popupTool = popupTool;
		}

		#endregion Constructor

		#region Properties

		// The tool the agent drops down.
		protected internal override PopupToolBase PopupTool
		{
			get { return this.popupTool; }
		}

		// The control the popup was last shown for, as passed to ShowPopup; null when shown from a toolbar.
		internal Control SourceControl
		{
			get { return this.sourceControl; }
		}

		// True when the popup tool sits on the back stage of the application menu.
		internal bool IsOnBackStage
		{
			get { return this.popupTool != null && this.popupTool.IsOnBackStage; }
		}

		#endregion Properties

		#region Methods

		internal void InternalSetSourceControl(Control sourceControl)
		{
			this.sourceControl = sourceControl;
		}

		// The menu takes its appearance from the menu settings of the manager and the manager's
		// appearance, between the styling role before and after them.
		protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager == null)
				return;

			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(manager);
			UIRole role = this.UIRole;

			if (resolutionOrder.UseStyleBefore && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (resolutionOrder.UseControlInfo)
			{
				PopupMenuTool popupMenuTool = this.popupTool as PopupMenuTool;
				if (popupMenuTool != null && popupMenuTool.ShouldSerializeSettings() && popupMenuTool.Settings.HasAppearance)
					popupMenuTool.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

				if (manager.MenuSettings.HasAppearance)
					manager.MenuSettings.Appearance.MergeData(ref appearance, ref requestedProps);

				if (manager.HasAppearance)
					manager.Appearance.MergeData(ref appearance, ref requestedProps);
			}

			if (resolutionOrder.UseStyleAfter && null != role)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
		}

		#endregion Methods
	}
}
