namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolClickEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolClickEventArgs"/>.
	/// </summary>
	public delegate void ToolClickEventHandler( object sender, ToolClickEventArgs e );

	#endregion ToolClickEventHandler

	#region ToolDropdownEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolDropdownEventArgs"/>.
	/// </summary>
	public delegate void ToolDropdownEventHandler( object sender, ToolDropdownEventArgs e );

	#endregion ToolDropdownEventHandler

	#region ToolEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolEventArgs"/>.
	/// </summary>
	public delegate void ToolEventHandler( object sender, ToolEventArgs e );

	#endregion ToolEventHandler

	#region ToolKeyEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolKeyEventArgs"/>.
	/// </summary>
	public delegate void ToolKeyEventHandler( object sender, ToolKeyEventArgs e );

	#endregion ToolKeyEventHandler

	#region ToolKeyPressEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolKeyPressEventArgs"/>.
	/// </summary>
	public delegate void ToolKeyPressEventHandler( object sender, ToolKeyPressEventArgs e );

	#endregion ToolKeyPressEventHandler

	#region ToolEditErrorEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolEditErrorEventArgs"/>.
	/// </summary>
	public delegate void ToolEditErrorEventHandler( object sender, ToolEditErrorEventArgs e );

	#endregion ToolEditErrorEventHandler

	#region ToolbarEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolbarEventArgs"/>.
	/// </summary>
	public delegate void ToolbarEventHandler( object sender, ToolbarEventArgs e );

	#endregion ToolbarEventHandler

	#region ToolbarModifiedEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="ToolbarModifiedEventArgs"/>.
	/// </summary>
	public delegate void ToolbarModifiedEventHandler( object sender, ToolbarModifiedEventArgs e );

	#endregion ToolbarModifiedEventHandler

	#region RibbonTabEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="RibbonTabEventArgs"/>.
	/// </summary>
	public delegate void RibbonTabEventHandler( object sender, RibbonTabEventArgs e );

	#endregion RibbonTabEventHandler

	#region RibbonGroupEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="RibbonGroupEventArgs"/>.
	/// </summary>
	public delegate void RibbonGroupEventHandler( object sender, RibbonGroupEventArgs e );

	#endregion RibbonGroupEventHandler

	#region TaskPaneToolResizeEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="TaskPaneToolResizeEventArgs"/>.
	/// </summary>
	public delegate void TaskPaneToolResizeEventHandler( object sender, TaskPaneToolResizeEventArgs e );

	#endregion TaskPaneToolResizeEventHandler

	#region TaskPaneToolbarEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="TaskPaneToolbarEventArgs"/>.
	/// </summary>
	public delegate void TaskPaneToolbarEventHandler( object sender, TaskPaneToolbarEventArgs e );

	#endregion TaskPaneToolbarEventHandler

	#region TearawayToolbarCreatedEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="TearawayToolbarCreatedEventArgs"/>.
	/// </summary>
	public delegate void TearawayToolbarCreatedEventHandler( object sender, TearawayToolbarCreatedEventArgs e );

	#endregion TearawayToolbarCreatedEventHandler

	#region QuickAccessToolbarModifiedEventHandler

	/// <summary>
	/// Delegate for handling events that pass a <see cref="QuickAccessToolbarModifiedEventArgs"/>.
	/// </summary>
	public delegate void QuickAccessToolbarModifiedEventHandler( object sender, QuickAccessToolbarModifiedEventArgs e );

	#endregion QuickAccessToolbarModifiedEventHandler

}

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Delegate for handling events that pass a <see cref="FilterToolEventArgs"/>.
	/// </summary>
	internal delegate void FilterToolEventHandler( object sender, FilterToolEventArgs e );
}
