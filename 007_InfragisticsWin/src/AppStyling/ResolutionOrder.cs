/*
 * Enumerates eleven resolution orders, numbered in declaration order, so Default is zero and
 * HighestPrecedence is ten.
 */
namespace Infragistics.Win.AppStyling
{
	public enum ResolutionOrder
	{
		Default,
		None,
		ControlOnly,
		ApplicationOnly,
		ControlThenApplication,
		StyleThenControl,
		DefaultUI,
		GlobalApplicationStyleThenControl,
		SchemaLast,
		ApplicationThenControl,
		HighestPrecedence
	}
}
