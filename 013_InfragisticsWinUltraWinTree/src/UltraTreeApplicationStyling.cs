namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The application styling roles of the tree's elements.</summary>
	public enum UltraTreeApplicationStylingRole
	{
		TreeCell,
		TreeColumnHeader,
		TreeNode,
		TreeControlArea,
		TreeNodeExpansionIndicator,
		TreeSortIndicator,
		TreeSortIndicatorAscending,
		TreeSortIndicatorDescending,
		TreeNodeNotificationBadge,
	}

	/// <summary>The tree properties an application style can set.</summary>
	public enum UltraTreeApplicationStylingCustomProperty
	{
		NodeConnectorColor,
		NodeConnectorStyle,
		ExpansionIndicatorColor,
		ImageTransparentColor,
		DisplayStyle,
		DrawsFocusRect,
		ExpansionIndicatorImageCollapsed,
		ExpansionIndicatorImageExpanded,
		ExpansionIndicatorImageCollapsedHotTracked,
		ExpansionIndicatorImageExpandedHotTracked,
		ExpansionIndicatorPadding,
		ExpansionIndicatorSize,
		HideExpansionIndicators,
	}
}
