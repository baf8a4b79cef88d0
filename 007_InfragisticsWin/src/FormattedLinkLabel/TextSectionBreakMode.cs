/*
 * Text section break choices. Default is declared first, so it is zero and is the value an unset
 * TextSectionBreakMode holds.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum TextSectionBreakMode
	{
		Default,
		NewTag,
		OnlyWhenNecessary,
		Word
	}
}
