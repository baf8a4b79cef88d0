/*
 * Hooks around child element creation. BeforeCreateChildElements returns a bool, and
 * AfterCreateChildElements gets the same parent.
 */
namespace Infragistics.Win
{
	public interface IUIElementCreationFilter
	{
		void AfterCreateChildElements(UIElement parent);
		bool BeforeCreateChildElements(UIElement parent);
	}
}
