/*
 * Gives each desktop alert property a sequential integer id, counting up from AllowMove at 0, with
 * each member one more than the one before.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Desktop Alert Property Ids values.
	/// </summary>
	public enum DesktopAlertPropertyIds
	{
		/// <summary>
		/// Only AllowMove has an explicit value, so adding or moving a member shifts every member
		/// after it; for example, Undefined is 34 and OfficeStyle is 41.
		/// </summary>
		AllowMove = 0,
		MultipleWindowDisplayStyle,
		AnimationSpeed,
		AnimationScrollDirectionShow,
		AnimationScrollDirectionAutoClose,
		AnimationStyleShow,
		AnimationStyleAutoClose,
		AutoClose,
		AutoCloseDelay,
		ButtonImageSize,
		ButtonStyle,
		CloseButtonVisible,
		DropDownButtonVisible,
		FixedSize,
		ImageSize,
		MainImageAreaBorderColor,
		Style,
		Opacity,
		Appearance,
		ButtonAppearance,
		ButtonHotTrackAppearance,
		ButtonPressedAppearance,
		CaptionAreaAppearance,
		CaptionAreaImageSize,
		GripAreaAppearance,
		CaptionAppearance,
		CaptionHotTrackAppearance,
		TextAppearance,
		TextHotTrackAppearance,
		FooterTextAppearance,
		FooterTextHotTrackAppearance,
		TreatCaptionAsLink,
		TreatFooterTextAsLink,
		TreatTextAsLink,
		Undefined,
		Visible,
		AlertButtonAdded,
		AlertButtonRemoved,
		AlertButtonsCleared,
		Enabled,
		ToolTipText,
		OfficeStyle
	}
}
