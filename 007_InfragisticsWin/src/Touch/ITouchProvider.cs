/*
 * Interface with no members, implemented by UltraTouchProvider and returned by
 * TouchProviderManager.
 */
namespace Infragistics.Win.Touch
{
	public interface ITouchProvider
	{
	}
}
