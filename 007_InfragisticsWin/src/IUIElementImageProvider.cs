using System.Drawing;
using System.Windows.Forms;
namespace Infragistics.Win
{
	public interface IUIElementImageProvider
	{
		void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		UIElementBorderStyle GetBorderStyle(UIElement element);
		Border3DSide GetBorderSides(UIElement element);
		Image GetImage(DependentImageUIElement element);
		void AdjustImageDisplayRect(DependentImageUIElement element, ref Rectangle displayRect);
	}
}
