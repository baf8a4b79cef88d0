namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The user interface an <see cref="UltraSplitter"/> offers to collapse the control beside it.
	/// </summary>
	public enum CollapseUIType
	{
		None = 0
	}
}
