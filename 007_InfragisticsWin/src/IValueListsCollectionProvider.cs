/*
 * Declares a control that exposes a collection of value lists.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IValueListsCollectionProvider
	{
		Control Control { get; }
		ValueListsCollection ValueLists { get; }
	}
}
