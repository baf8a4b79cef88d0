/*
 * Pairs a string name with the WinForms Control that contains the component.
 */
using System.Windows.Forms;
namespace Infragistics.Win
{
	public interface INamedComponent
	{
		string Name { get; }
		Control ContainingControl { get; }
	}
}
