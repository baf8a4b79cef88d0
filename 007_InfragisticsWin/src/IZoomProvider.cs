/*
 * Declares a zoom factor and the point offsets of a zoom provider.
 */
using System.Drawing;

namespace Infragistics.Win
{
	public interface IZoomProvider
	{
		Point Offsets { get; }
		float ZoomFactor { get; }
	}
}
