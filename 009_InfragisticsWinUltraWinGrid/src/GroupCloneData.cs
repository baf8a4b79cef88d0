namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// What a clone of a group carries while a move or resize is tried on it: the group it was
	/// cloned from, its width and the range the width may take, and its visible position.
	/// </summary>
	internal class GroupCloneData
	{
		internal UltraGridGroup clonedFromGroup;
		internal int width;
		internal int minWidth;
		internal int maxWidth;
		internal int visiblePosition;
	}
}
