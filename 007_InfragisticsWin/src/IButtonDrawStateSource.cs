using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IButtonDrawStateSource
	{
		ButtonState ButtonDrawState { get; }
		CheckState CheckState { get; }
		UIElementButtonState ElementButtonState { get; }
	}
}
