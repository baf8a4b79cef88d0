/*
 * Exposes the owning WinForms Control.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IOwnedForm
	{
		Control Owner { get; }
	}
}
