/*
 * Event handler shape for parse errors, taking the sender and a ParseErrorEventArgs, as in the
 * standard .NET event pattern.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public delegate void ParseErrorEventHandler(object sender, ParseErrorEventArgs e);
}
