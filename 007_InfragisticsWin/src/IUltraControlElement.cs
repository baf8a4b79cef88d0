/*
 * Declares access to the main UI element of a control.
 */
namespace Infragistics.Win
{
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}
}
