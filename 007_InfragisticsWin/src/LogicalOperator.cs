/*
 * The logical operators Or and And, declared in that order.
 */
namespace Infragistics.Win
{
	public enum LogicalOperator
	{
		Or,
		And
	}
}
