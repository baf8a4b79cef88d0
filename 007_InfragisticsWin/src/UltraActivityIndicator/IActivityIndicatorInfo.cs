/*
 * Resolved enabled state and animation speed, plus an Animate call for each step.
 */
namespace Infragistics.Win.UltraActivityIndicator
{
	public interface IActivityIndicatorInfo
	{
		bool EnabledResolved { get; }
		int AnimationSpeedResolved { get; }
		void Animate();
	}
}
