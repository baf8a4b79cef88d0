/*
 * Two boolean queries: whether glass is supported and whether text is drawn with glow.
 */
namespace Infragistics.Win
{
	public interface IElementSupportsGlass
	{
		bool ShouldDrawTextWithGlow { get; }
		bool SupportsGlass { get; }
	}
}
