/*
 * Numbers the properties and collection changes a validator can report. The values count up from
 * Action at 0, so each member's value is its position in the list.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Validator Property Ids values.
	/// </summary>
	public enum ValidatorPropertyIds
	{
		Action = 0,
		Caption,
		Image,
		Sound,
		Text,
		NotificationSettings,
		ErrorAppearance,
		ErrorImageAlignment,
		ErrorImageBlinkRate,
		ErrorImageBlinkStyle,
		ErrorImagePadding,
		ErrorImageSize,
		ErrorImageTransparentColor,
		MessageBoxIcon,
		ValidationTrigger,
		ValidateHiddenControls,
		/// <summary>
		/// Undefined is 16, in the middle of the list, so inserting a member above it changes its
		/// value and every later one.
		/// </summary>
		Undefined,
		ValidationGroupAdded,
		ValidationGroupRemoved,
		ValidationGroupsCollectionCleared,
		ValidationPropertyName,
		Enabled,
		ValidationGroup,
		ValidationGroups,
		Condition,
		DataType,
		EmptyValueCriteria,
		IsRequired,
		MergeErrorAppearanceCriteria,
		RetainFocusOnError,
		ValidationSettings
	}
}
