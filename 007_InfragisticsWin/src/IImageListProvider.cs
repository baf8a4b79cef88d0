/*
 * Exposes a WinForms ImageList.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}
}
