/*
 * Condition operators, mostly positive and negated pairs, plus a single IsNullOrEmpty test.
 */
namespace Infragistics.Win
{
	public enum ConditionOperator
	{
		Equals,
		NotEquals,
		LessThan,
		LessThanOrEqualTo,
		GreaterThan,
		GreaterThanOrEqualTo,
		Like,
		Match,
		NotLike,
		DoesNotMatch,
		StartsWith,
		DoesNotStartWith,
		EndsWith,
		DoesNotEndWith,
		Contains,
		DoesNotContain,
		IsNullOrEmpty
	}
}
