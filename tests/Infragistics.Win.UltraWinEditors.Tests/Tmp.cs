using System;
using System.Windows.Forms;
using Xunit;
namespace Infragistics.Win.UltraWinEditors.Tests
{
	public class Tmp
	{
		[Fact]
		public void A()
		{
			UltraNumericEditor editor = new UltraNumericEditor();
			Form form = new Form(); form.Controls.Add(new Button()); form.Controls.Add(editor); form.Show();
			Console.WriteLine("shown"); Console.Out.Flush();
			editor.NumericType = NumericType.Double;
			Console.WriteLine("type set"); Console.Out.Flush();
			editor.Value = 2.5;
			Console.WriteLine("double set"); Console.Out.Flush();
			editor.Value = "3.5";
			Console.WriteLine("string set " + editor.Value); Console.Out.Flush();
		}
	}
}
