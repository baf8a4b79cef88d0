/*
 * Gives Office2007ColorTable a private constructor, so only the class's own code can create
 * instances.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		/// <summary>
		/// The body is empty, so only the implicit parameterless MicrosoftColorTable constructor
		/// runs.
		/// </summary>
		private Office2007ColorTable()
		{
		}
	}
}
