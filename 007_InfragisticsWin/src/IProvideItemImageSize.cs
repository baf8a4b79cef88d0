/*
 * Returns an item image size for a style ComponentRole and a WinForms ImageList.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public interface IProvideItemImageSize
	{
		Size GetItemImageSize(ComponentRole componentRole, ImageList imageList);
	}
}
