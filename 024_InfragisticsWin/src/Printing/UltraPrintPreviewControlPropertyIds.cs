/*
 * Identifies each property of the print preview control by a number; values count up from zero in
 * declared order, so inserting a name mid-list shifts every value after it.
 */
namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Ultra Print Preview Control Property Ids values.
	/// </summary>
	public enum UltraPrintPreviewControlPropertyIds
	{
		ScrollBarLook = 0,
		AcceptsFocus,
		ScrollMode,
		ScrollTipStyle,
		MouseAction,
		DisplayPreviewStatus,
		AutoGeneratePreview,
		MousePanning,
		MaximumPreviewPages,
		ViewBoxAppearance,
		Settings,
		ShowHorizontalScrollBar,
		ShowVerticalScrollBar,
		BorderStyle,
		PageNumberDisplayStyle,
		Appearance,
		PageAppearance,
		PageNumberAppearance,
		CurrentPageNumberAppearance,
		CurrentPageAppearance,
		Zoom,
		ZoomMode,
		Columns,
		Rows,
		Document,
		UseAntiAlias,
		CurrentPreviewPageNumberAppearance,
		ViewBoxDisplayStyle,
		PreviewControl,
		CurrentPreviewPageAppearance,
		ViewBoxDragMode
	}
}
