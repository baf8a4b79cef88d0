/*
 * Modes for reading section text; NumberSection passes Raw to GetText for its FormatException
 * message.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskMode
	{
		Raw,
		IncludeLiterals,
		IncludePromptChars,
		IncludeBoth,
		IncludeLiteralsWithPadding
	}
}
