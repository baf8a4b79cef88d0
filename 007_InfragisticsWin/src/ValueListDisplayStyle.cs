/*
 * Choices of what a value list item shows: display text, data value, picture, or a combination.
 */
namespace Infragistics.Win
{
	public enum ValueListDisplayStyle
	{
		Default,
		Picture,
		DisplayTextAndPicture,
		DataValueAndPicture,
		DataValue,
		DisplayText
	}
}
