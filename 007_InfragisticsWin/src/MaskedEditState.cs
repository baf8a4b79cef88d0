/*
 * Flags of a masked edit's state; each value is its own bit, so they combine.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum MaskedEditState
	{
		None = 0,
		Character = 1,
		FirstCharacter = 2,
		Selected = 4,
		FirstSection = 8,
		LastSection = 16,
		UnInitialized = 32,
		TabBySections = 64,
		NextSectionFraction = 128,
		AfterLastCharacter = 256,
		NotInEditMode = 512
	}
}
