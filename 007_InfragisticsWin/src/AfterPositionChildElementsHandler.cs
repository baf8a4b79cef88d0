/*
 * Declares a callback type that takes the parent UIElement and returns nothing.
 */
namespace Infragistics.Win
{
	internal delegate void AfterPositionChildElementsHandler(UIElement parent);
}
