/*
 * Base provider contract: border sides and style, cursor, and appearance for any UIElement.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IUIElementProvider
	{
		System.Windows.Forms.Border3DSide GetBorderSides(UIElement element);
		UIElementBorderStyle GetBorderStyle(UIElement element);
		Cursor GetCursor(UIElement element);
		/// <summary>
		/// Appearance data and requested flags pass by ref, so the provider fills the caller's
		/// structs.
		/// </summary>
		void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}
}
