/*
 * Reports a System.Type through EditType.
 */
namespace Infragistics.Win
{
	public interface IEditType
	{
		System.Type EditType { get; }
	}
}
