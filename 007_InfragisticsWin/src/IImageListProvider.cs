using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}
}
