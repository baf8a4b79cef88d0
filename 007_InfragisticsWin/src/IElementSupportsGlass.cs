using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IElementSupportsGlass
	{
		bool ShouldDrawTextWithGlow { get; }
		bool SupportsGlass { get; }
	}
}
