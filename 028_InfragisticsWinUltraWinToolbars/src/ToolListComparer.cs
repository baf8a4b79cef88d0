using System;
using System.Collections.Generic;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Orders tools by key without regard to case, so the tools of an MDI parent and child with the same key sort together and compare equal.
	/// </summary>
	internal sealed class ToolListComparer : IComparer<ToolBase>
	{
		internal static readonly ToolListComparer Instance = new ToolListComparer();

		private ToolListComparer()
		{
		}

		public int Compare(ToolBase x, ToolBase y)
		{
			if (x == y)
				return 0;
			if (x == null)
				return -1;
			if (y == null)
				return 1;

			return string.CompareOrdinal(((IKeyedSubObjectEx)x).KeyLowercaseInterned, ((IKeyedSubObjectEx)y).KeyLowercaseInterned);
		}
	}
}
