/*
 * Names the directions an animation can scroll; Default is 0 and each later member counts up by
 * one.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Animation Scroll Direction values.
	/// </summary>
	public enum AnimationScrollDirection
	{
		Default = 0,
		AutoSelect,
		BottomToTop,
		TopToBottom,
		BottomLeftToTopRight,
		BottomRightToTopLeft,
		LeftToRight,
		RightToLeft,
		TopLeftToBottomRight,
		TopRightToBottomLeft
	}
}
