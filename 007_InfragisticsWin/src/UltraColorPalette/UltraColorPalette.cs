using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraColorPalette
{
	public class UltraColorPalette : UltraControlBase
	{
		protected override ControlUIElementBase ControlUIElement { get { return null; } }
	}
}
