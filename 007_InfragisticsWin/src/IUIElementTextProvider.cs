/*
 * Extends IUIElementProvider with the text and text layout answers a DependentTextUIElement needs:
 * text, rectangle adjustment, padding, hotkey prefix, multiline, vertical and wrapping.
 */
using System.Drawing;

namespace Infragistics.Win
{
	public interface IUIElementTextProvider : IUIElementProvider
	{
		void AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect);
		string GetText(DependentTextUIElement element);
		/// <summary>
		/// Padding comes by ref rather than as a return value, so the provider changes the caller's
		/// Size in place.
		/// </summary>
		void GetTextPadding(DependentTextUIElement element, ref System.Drawing.Size padding);
		System.Drawing.Text.HotkeyPrefix HotkeyPrefix(DependentTextUIElement element);
		bool IsMultiLine(DependentTextUIElement element);
		bool IsVertical(DependentTextUIElement element);
		bool WrapText(DependentTextUIElement element);
	}
}
