using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Member Variables

		private bool gestureInProgress;

		#endregion Member Variables

		#region UsingBinaryFormat

		// True while a layout is saved or loaded with the binary formatter; the serialized
		// collections then keep their list types, which the SOAP formatter cannot write.
		[ThreadStatic]
		internal static bool UsingBinaryFormat;

		#endregion UsingBinaryFormat

		#region GestureInProgress

		// True while a touch gesture runs on a dock area or popup of this manager.
		internal bool GestureInProgress
		{
			get { return this.gestureInProgress; }
			set { this.gestureInProgress = value; }
		}

		#endregion GestureInProgress

		#region ResetCachedResolvedStyle

		// The resolved style is computed again the next time it is read.
		internal void ResetCachedResolvedStyle()
		{
			this.cachedResolvedStyleDirty = true;
		}

		#endregion ResetCachedResolvedStyle

		#region Touch Metrics

		// Touch metrics apply when TouchEnabled is set to True.
		internal bool TouchMetricsEnabledResolved
		{
			get { return this.touchEnabled == DefaultableBoolean.True; }
		}

		internal Size AdjustSizeForTouchMode(Size size, bool useLargeImages)
		{
			return TouchUtilities.AdjustForTouchMode(this.TouchMetricsEnabledResolved, size);
		}

		internal Size AdjustSizeForTouchMode(Size size, TouchElementSizes elementSize)
		{
			return TouchUtilities.AdjustForTouchMode(this.TouchMetricsEnabledResolved, size);
		}

		internal int AdjustWidthForTouchMode(int width, bool useLargeImages)
		{
			return TouchUtilities.AdjustForTouchMode(this.TouchMetricsEnabledResolved, width, true);
		}

		internal int AdjustHeightForTouchMode(int height, bool useLargeImages)
		{
			return TouchUtilities.AdjustForTouchMode(this.TouchMetricsEnabledResolved, height, false);
		}

		#endregion Touch Metrics
	}
}
