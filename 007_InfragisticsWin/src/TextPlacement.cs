/*
 * Where text goes beside an image or bar; Default is 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum TextPlacement
	{
		Default,
		RightOfImage,
		BelowImage,
		LeftOfImage,
		AboveImage,
		Right,
		Top,
		Left,
		Bottom,
		Above,
		Below,
		After,
		AfterBar,
		AfterImage,
		Before,
		BeforeBar
	}
}
