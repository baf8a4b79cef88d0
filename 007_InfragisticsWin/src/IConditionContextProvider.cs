/*
 * Supplies the untyped context object that ICondition.Matches receives.
 */
namespace Infragistics.Win
{
	public interface IConditionContextProvider
	{
		object Context { get; }
	}
}
