namespace Infragistics.Win.UltraWinForm
{
	internal static class NativeTextHelpers
	{
		// Flags of the user32 RedrawWindow call.
		[System.Flags]
		internal enum RedrawConstants : uint
		{
			RDW_INVALIDATE = 0x0001,
			RDW_ERASE = 0x0004,
			RDW_FRAME = 0x0400
		}
	}
}
