using System;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Ultra Print Preview Thumbnail States values.
	/// </summary>
	[Flags]
	public enum UltraPrintPreviewThumbnailStates
	{
		None = 0,
		Pages = 0x1,
		MultiplePages = 0x2,
		NotLastPage = 0x4,
		HasPreviousPage = 0x8,
		HasNextPage = 0x10
	}
}
