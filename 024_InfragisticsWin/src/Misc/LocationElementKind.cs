using System;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Location Element Kind values.
	/// </summary>
	[Flags]
	public enum LocationElementKind
	{
		ListItem = 0x1,
		TextButton = 0x2,
		DropDownButton = 0x4
	}
}
