using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public class RowReferenceBase : UltraGridRefBase
	{
	}
}
