/*
 * Adds percent settings, which the appearance helpers use only through this interface.
 */
namespace Infragistics.Win.UltraWinProgressBar
{
	public interface IProgressBarInfoEx : IProgressBarInfo
	{
		PercentSettingsCollection PercentSettings { get; }
	}
}
