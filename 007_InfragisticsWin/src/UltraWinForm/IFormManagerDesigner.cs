/*
 * Declares a designer contract with one method taking a container control.
 */
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinForm
{
	public interface IFormManagerDesigner
	{
		void CheckForFillControl(Control containerControl);
	}
}
