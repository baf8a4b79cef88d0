/*
 * Exposes a transparent Region with a flag for whether one exists, and a method that recomputes
 * it.
 */
using System.Drawing;

namespace Infragistics.Win
{
	public interface ISupportGlass
	{
		bool HasTransparentRegion { get; }
		Region TransparentRegion { get; }
		void UpdateTransparentRegion();
	}
}
