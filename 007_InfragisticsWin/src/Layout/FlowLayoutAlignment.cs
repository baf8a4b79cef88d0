namespace Infragistics.Win.Layout
{
	/// <summary>
	/// How the items of one line of a flow layout are aligned across the line.
	/// </summary>
	public enum FlowLayoutAlignment
	{
		Near,
		Center,
		Far
	}

	/// <summary>
	/// Where the lines of a flow layout are placed in the container; Default is Near.
	/// </summary>
	public enum DefaultableFlowLayoutAlignment
	{
		Default,
		Near,
		Center,
		Far
	}
}
