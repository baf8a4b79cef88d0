/*
 * Bit flags for preset parts that can be combined; All sets all four bits, 0xF.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum PresetType
	{
		Appearance = 0x1,
		Behavior = 0x2,
		AppearanceData = 0x4,
		BehaviorSettings = 0x8,
		All = Appearance | Behavior | AppearanceData | BehaviorSettings
	}
}
