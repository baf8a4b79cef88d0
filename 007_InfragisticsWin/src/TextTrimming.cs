/*
 * Choices for text trimming, numbered from 0 in declared order, so Default is 0 and EllipsisPath
 * is 11.
 */
namespace Infragistics.Win
{
	public enum TextTrimming
	{
		Default,
		None,
		EllipsisCharacter,
		EllipsisWord,
		Word,
		Character,
		EllipsisCharacterWithLineLimit,
		CharacterWithLineLimit,
		EllipsisWordWithLineLimit,
		NoneWithLineLimit,
		WordWithLineLimit,
		EllipsisPath
	}
}
