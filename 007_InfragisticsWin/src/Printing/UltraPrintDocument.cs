using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
	public class UltraPrintDocument : System.Drawing.Printing.PrintDocument
	{
	}
}
