using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// How far an adjustable element may be dragged and where its adjustment bars are drawn.
	/// The up and left limits are zero or negative, the down and right limits zero or positive;
	/// a bar left empty is not drawn.
	/// </summary>
	public struct UIElementAdjustmentRangeParams
	{
		/// <summary>The bar drawn while the element is sized up or down, in client coordinates.</summary>
		public Rectangle upDownAdjustmentBar;

		/// <summary>The bar drawn while the element is sized left or right, in client coordinates.</summary>
		public Rectangle leftRightAdjustmentBar;

		/// <summary>How far up the element may be dragged (zero or negative).</summary>
		public int maxDeltaUp;

		/// <summary>How far down the element may be dragged.</summary>
		public int maxDeltaDown;

		/// <summary>How far left the element may be dragged (zero or negative).</summary>
		public int maxDeltaLeft;

		/// <summary>How far right the element may be dragged.</summary>
		public int maxDeltaRight;
	}
}
