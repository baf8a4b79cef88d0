/*
 * Declares no members, so implementing it adds nothing a type must provide.
 */
namespace Infragistics.Win
{
	public interface IUIElementCursorFilter
	{
	}
}
