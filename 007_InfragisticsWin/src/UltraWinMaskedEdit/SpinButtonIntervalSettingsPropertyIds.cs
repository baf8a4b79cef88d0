/*
 * Identifiers for the spin button's timing settings, covering its delays, interval and
 * acceleration.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum SpinButtonIntervalSettingsPropertyIds
	{
		AcceleratedInterval,
		AccelerationEnabled,
		AccelerationThreshold,
		InitialDelay,
		Interval
	}
}
