/*
 * Kinds of spin button, each its own bit, so several combine in one value.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum SpinButtonTypes
	{
		NextOrPreviousItem = 0x1,
		FirstOrLast = 0x2,
		NextOrPreviousPage = 0x4,
		NonSpin = 0x8
	}
}
