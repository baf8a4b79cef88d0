/*
 * Bit flags marking which preview metrics are dirty; the values combine with bitwise OR.
 */
using System;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Metrics Dirty States values.
	/// </summary>
	[Flags]
	public enum MetricsDirtyStates
	{
		HorzScrollInfo = 0x1,
		ClientAreaSizeInfo = 0x2,
		PageNumberSizeInfo = 0x4,
		RulerInfo = 0x8,
		VertScrollInfo = 0x10,
		Layout = 0x20,
		PreviewRows = 0x40,
		ScrollInfo = HorzScrollInfo | VertScrollInfo,
		/// <summary>
		/// 0x7F sets all seven single bits.
		/// </summary>
		All = 0x7F
	}
}
