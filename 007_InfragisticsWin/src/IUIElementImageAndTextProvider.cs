/*
 * Extends IUIElementProvider with what an ImageAndTextUIElement asks its provider, element by
 * element: image, scaling and shadow, padding, text and placement, hotkey prefix, multiline,
 * vertical, rotation and wrapping.
 */
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Win
{
	public interface IUIElementImageAndTextProvider : IUIElementProvider
	{
		/// <summary>
		/// The rectangle passes by ref, so the provider edits the caller's rectangle in place.
		/// </summary>
		void AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect);
		void AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect);
		Image GetImage(ImageAndTextUIElement element);
		Size GetImagePadding(ImageAndTextUIElement element);
		System.Drawing.Size GetPadding(ImageAndTextUIElement element);
		System.Drawing.Size GetScaledImageSize(ImageAndTextUIElement element);
		string GetText(ImageAndTextUIElement element);
		Size GetTextPadding(ImageAndTextUIElement element);
		TextPlacement GetTextPlacement(ImageAndTextUIElement element);
		/// <summary>
		/// Returns a System.Drawing.Text HotkeyPrefix, which decides how ampersand mnemonics in the
		/// text are shown.
		/// </summary>
		HotkeyPrefix HotkeyPrefix(ImageAndTextUIElement element);
		bool IsMultiLine(ImageAndTextUIElement element);
		bool IsVertical(ImageAndTextUIElement element);
		bool ReserveShadowSpace(ImageAndTextUIElement element);
		bool RotateText(ImageAndTextUIElement element);
		ScaleImage ScaleImage(ImageAndTextUIElement element);
		bool ShadowImage(ImageAndTextUIElement element);
		bool UseTextPlacement(ImageAndTextUIElement element);
		/// <summary>
		/// Returns a plain bool, unlike the DefaultableBoolean of the formatted-text provider.
		/// </summary>
		bool WrapText(ImageAndTextUIElement element);
	}
}
