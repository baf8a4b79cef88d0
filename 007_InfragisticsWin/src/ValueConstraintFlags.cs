/*
 * Bit flags that choose which optional constraint checks apply.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum ValueConstraintFlags
	{
		/// <summary>
		/// Without this bit, Merge skips the source's enumeration and Validate skips the
		/// enumeration check.
		/// </summary>
		Enumeration = 0x1,
		All = Enumeration
	}
}
