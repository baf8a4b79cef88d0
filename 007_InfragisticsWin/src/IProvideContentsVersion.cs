/*
 * Exposes an integer contents version.
 */
namespace Infragistics.Win
{
	public interface IProvideContentsVersion
	{
		int ContentsVersion { get; }
	}
}
