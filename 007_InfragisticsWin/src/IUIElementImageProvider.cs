/*
 * Extends IUIElementProvider with the image for a DependentImageUIElement. Its display rectangle
 * passes by ref, so it is changed in place.
 */
using System.Drawing;
namespace Infragistics.Win
{
	public interface IUIElementImageProvider : IUIElementProvider
	{
		Image GetImage(DependentImageUIElement element);
		void AdjustImageDisplayRect(DependentImageUIElement element, ref Rectangle displayRect);
	}
}
