/*
 * Font property ids numbered from 1: name, size, bold, italic, strikeout, underline.
 */
namespace Infragistics.Win
{
	public enum FontDataPropIds
	{
		Name = 1,
		SizeInPoints,
		Bold,
		Italic,
		Strikeout,
		Underline
	}
}
