using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public interface IOwnedForm
	{
		Control Owner { get; }
	}
}
