/*
 * Gives the UIElement that owns an embedded control.
 */
namespace Infragistics.Win
{
	public interface IEmbeddedControl
	{
		UIElement OwningElement { get; }
	}
}
