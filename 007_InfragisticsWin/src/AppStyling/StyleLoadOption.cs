/*
 * Plain enum of load options; None is zero, so it is the default.
 */
namespace Infragistics.Win.AppStyling
{
	public enum StyleLoadOption
	{
		None,
		ValidateAndDiscard,
		ValidateAndStore
	}
}
