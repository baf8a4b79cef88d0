/*
 * Caption buttons as single-bit flags, combined with bitwise OR; None, zero, means no button.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region FormCaptionButtons Enum

	[Flags()]
	internal enum FormCaptionButtons
	{
		/// <summary>
		/// No caption buttons
		/// </summary>
		None				= 0,

		Close				= 1,

		Minimize			= 2,

		Maximize			= 4,

		Restore				= 8,

		ContextHelp			= 16,

		RibbonDisplayOptions= 32
	}
	#endregion // FormCaptionButtons Enum
}
