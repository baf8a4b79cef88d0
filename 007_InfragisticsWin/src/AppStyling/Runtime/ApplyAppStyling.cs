/*
 * Enumerates twelve app-styling choices, numbered implicitly from Never at zero to Yes at eleven.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public enum ApplyAppStyling
	{
		Never,
		Apply,
		DoNotApply,
		Always,
		AutoEnable,
		IfApplicable,
		IfNotRunningFromDE,
		InboxFormDefaults,
		No,
		SameAsOtherAppStylingEnabledControls,
		UseControlSettingAndDefaultToDisabled,
		Yes
	}
}
