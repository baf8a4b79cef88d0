/*
 * Fourteen positions numbered 0 to 13 in listed order; Default is 0, which is also
 * default(GroupBoxHeaderPosition).
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Header Position values.
	/// </summary>
	public enum GroupBoxHeaderPosition
	{
		Default = 0,
		LeftOnBorder,
		LeftInsideBorder,
		LeftOutsideBorder,
		TopOnBorder,
		TopInsideBorder,
		TopOutsideBorder,
		RightOnBorder,
		RightInsideBorder,
		RightOutsideBorder,
		BottomOnBorder,
		BottomInsideBorder,
		BottomOutsideBorder,
		BottomLeft
	}
}
