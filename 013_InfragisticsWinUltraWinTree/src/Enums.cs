namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Determines how a node displays: as plain text, or with a two- or three-state check box.</summary>
	public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState }

	/// <summary>Where a node is placed relative to another node.</summary>
	public enum NodePosition { First, Last, Next, Previous }

	/// <summary>How the nodes of a collection are sorted.</summary>
	public enum SortType { Default, None, Ascending, Descending }

	/// <summary>The visual style of the tree.</summary>
	public enum UltraTreeDisplayStyle { Default, Standard, WindowsVista }

	/// <summary>Whether a tooltip shows for a node whose text does not fit.</summary>
	public enum TipStyleNode { Default, Show, Hide }

	/// <summary>When the editor buttons of a cell show.</summary>
	public enum ShowEditorButtons { Default, Always, ActiveAndHotTracked, Never }

	/// <summary>Whether a cell may be edited.</summary>
	public enum AllowCellEdit { Default, Full, ReadOnly, Disabled }

	/// <summary>What a double click on a node does.</summary>
	public enum NodeDoubleClickAction { Default, None, ToggleExpansion, ToggleCheck }

	/// <summary>Whether a node expands when something is dragged over it.</summary>
	public enum AllowAutoDragExpand { Default, None, ExpandOnDragHover }

	/// <summary>What a click on a cell does.</summary>
	public enum CellClickAction { Default, ActivateCell, Edit, EditAndSelectText, CellSelect }

	/// <summary>Where the drop line is drawn relative to the node under the cursor.</summary>
	[System.Flags]
	public enum DropLinePositionEnum { None = 0, OnNode = 1, AboveNode = 2, BelowNode = 4, All = OnNode | AboveNode | BelowNode }

	/// <summary>The kind of key message a node is offered.</summary>
	[System.Flags]
	public enum KeyMessageType { KeyDown = 1, KeyPress = 2, KeyUp = 4, Node = 8 }

	/// <summary>Which nodes hide their expansion indicator.</summary>
	public enum HideExpansionIndicators { Default, None, Root, All }

	/// <summary>Whether the tree shows scrollbars.</summary>
	public enum Scrollbar { Default, Show, ShowIfNeeded, Hide }

	/// <summary>Whether selection follows the override or is set by the tree.</summary>
	public enum SelectionBehavior { UseOverride, Single, Extended }

	/// <summary>How the lines connecting nodes are drawn.</summary>
	public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset }

	/// <summary>The scrollbar a scroll notification comes from.</summary>
	public enum ScrollBarType { horizontal, vertical }

	/// <summary>How many nodes may be selected at once.</summary>
	public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }

	/// <summary>Which descendants ExpandAll expands.</summary>
	public enum ExpandAllType { Always, OnlyNodesWithChildren }

	/// <summary>How far the tree scrolls down: until the last node is at the top, or until it is at the bottom.</summary>
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

	/// <summary>When changes to a bound node are written to its data source.</summary>
	public enum UpdateMode { OnActiveNodeChange, OnActiveNodeChangeOrLostFocus, OnUpdate }

	/// <summary>How the tree lays out its nodes and their columns.</summary>
	public enum ViewStyle { Default, Standard, Grid }

	/// <summary>The states of a tree node that an application style can give its own appearance.</summary>
	[System.Flags]
	public enum TreeNodeStates { None = 0, Active = 1, Selected = 2, Expanded = 4, HotTracking = 8 }
}
