using System.Drawing;
using System.Windows.Forms;
namespace Infragistics.Win
{
	public interface IUIElementImageProvider : IUIElementProvider
	{
		Image GetImage(DependentImageUIElement element);
		void AdjustImageDisplayRect(DependentImageUIElement element, ref Rectangle displayRect);
	}
}
