/*
 * Extends IUIElementProvider with what an ImageAndFormattedTextUIElement asks its provider,
 * element by element: the image and its scaling and shadow, padding for the image, text and whole
 * element, text placement and whether to use it, wrapping, and the parsed formatted value.
 */
using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win
{
	public interface IUIElementImageAndFormattedTextProvider : IUIElementProvider
	{
		/// <summary>
		/// The display rectangle passes by ref, so the provider adjusts the caller's rectangle in
		/// place instead of returning a new one.
		/// </summary>
		void AdjustImageDisplayRect(ImageAndFormattedTextUIElement element, ref Rectangle displayRect);
		void AdjustTextDisplayRect(ImageAndFormattedTextUIElement element, ref Rectangle displayRect);
		Image GetImage(ImageAndFormattedTextUIElement element);
		Size GetImagePadding(ImageAndFormattedTextUIElement element);
		Size GetPadding(ImageAndFormattedTextUIElement element);
		Size GetScaledImageSize(ImageAndFormattedTextUIElement element);
		Size GetTextPadding(ImageAndFormattedTextUIElement element);
		TextPlacement GetTextPlacement(ImageAndFormattedTextUIElement element);
		/// <summary>
		/// Returns the already parsed value, not a raw string as in the plain text provider.
		/// </summary>
		ParsedFormattedTextValue GetValue(ImageAndFormattedTextUIElement element);
		bool ReserveShadowSpace(ImageAndFormattedTextUIElement element);
		ScaleImage ScaleImage(ImageAndFormattedTextUIElement element);
		bool ShadowImage(ImageAndFormattedTextUIElement element);
		bool UseTextPlacement(ImageAndFormattedTextUIElement element);
		/// <summary>
		/// Returns DefaultableBoolean, unlike the bool WrapText of IUIElementImageAndTextProvider.
		/// </summary>
		DefaultableBoolean WrapText(ImageAndFormattedTextUIElement element);
	}
}
