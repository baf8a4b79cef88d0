/*
 * Whether grid-bag items may be moved: Default, None or AllowAll.
 */
namespace Infragistics.Win.Layout
{
	public enum GridBagLayoutAllowMoving
	{
		Default,
		None,
		AllowAll
	}
}
