namespace Infragistics.Win
{
	/// <summary>
	/// When an expandable item (a tree node, a grid row) shows its expansion indicator. Default
	/// defers to the owner's resolved setting.
	/// </summary>
	public enum ShowExpansionIndicator
	{
		Default,
		Always,
		Never,
		CheckOnExpand,
		CheckOnDisplay
	}
}
