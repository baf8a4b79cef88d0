/*
 * Nine scroll kinds numbered 0 to 8; spin buttons with no mapping yield Other.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum ScrollType
	{
		Next,
		Other,
		Previous,
		NextPage,
		PreviousPage,
		First,
		Last,
		Backward,
		Forward
	}
}
