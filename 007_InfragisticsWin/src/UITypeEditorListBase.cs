using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract class UITypeEditorListBase : System.Drawing.Design.UITypeEditor
	{
	}
}
