using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The control handling that the tools hosting a control (control container and task pane tools) share: assigning it, finding it by name, and showing it with the tool.
	/// </summary>
	internal static class ControlContainerUtilities
	{
		// Assigns the control to the tool's shared props; true when the tool now holds a control.
		internal static bool SetControl(ToolBase tool, IControlContainerExtraSharedProps props, Control value)
		{
			props.Control = value;
			return value != null && props.Control == value;
		}

		// Points the shared props at the control their name stands for.
		internal static void SyncControlWithName(ToolBase tool, IControlContainerExtraSharedProps props)
		{
			props.SyncControlWithName(true);
		}

		// Resolves a control name read while loading or cloning, once the tool is in a manager
		// that can find the control; true when the name was resolved to a control.
		internal static bool InitializeControl(ToolBase tool, string controlName)
		{
			if (controlName == null || controlName.Length == 0 || tool.Control != null)
				return false;

			UltraToolbarsManager manager = tool.ToolbarsManager;
			if (manager == null || !manager.Initialized)
				return false;

			Control control = manager.GetControlFromName(controlName);
			if (control != null)
				tool.Control = control;

			return control != null;
		}

		// The manager is going away: a hosted control is taken out of the toolbar it was placed
		// in, so it is not disposed with the dock area.
		internal static void OnToolbarManagerDisposing(ToolBase tool)
		{
			Control control = tool.Control;
			if (control == null || control.IsDisposed)
				return;

			if (control.Parent is UltraToolbarsDockArea || control.Parent is Infragistics.Win.Pager.UltraPagerContentControl)
				control.Parent = null;
		}

		// A control hosted in the given kind of parent is shown while the tool is visible and
		// hidden otherwise; a control outside such a parent is left as it is.
		internal static void SynchronizeVisibleSetting(ToolBase tool, IControlContainerExtraSharedProps props, Type hostType, bool isToolbarHost)
		{
			Control control = props.Control;
			if (control == null || control.IsDisposed || tool.SharedProps == null)
				return;

			if (control.Parent == null || !hostType.IsInstanceOfType(control.Parent))
				return;

			if (control.Visible != tool.SharedProps.Visible)
				control.Visible = tool.SharedProps.Visible;
		}
	}
}
