using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Draws one of the toolbars manager's cached arrow bitmaps, in the orientation and size asked for.
	/// </summary>
	public class ArrowUIElement : ImageUIElement
	{
		#region ArrowOrientation

		/// <summary>
		/// The direction the arrow points.
		/// </summary>
		public enum ArrowOrientation
		{
			Up,
			Down,
			Left,
			Right,
		}

		#endregion ArrowOrientation

		#region ArrowSize

		/// <summary>
		/// The size of the arrow bitmap.
		/// </summary>
		public enum ArrowSize
		{
			Small,
			Medium,
			Large,
			ExtraLarge,
		}

		#endregion ArrowSize

		#region Member Variables

		private UltraToolbarsManager manager;

		#endregion Member Variables

		#region Constructor

		internal ArrowUIElement(UIElement parent, UltraToolbarsManager manager, ArrowOrientation orientation, ArrowSize size)
			: base(parent, null)
		{
			this.manager = manager;
			this.Initialize(orientation, size);
		}

		#endregion Constructor

		#region Initialize

		// Picks the manager's arrow bitmap for the orientation and size.
		internal void Initialize(ArrowOrientation orientation, ArrowSize size)
		{
			this.Image = this.manager == null ? null : this.manager.GetArrowBitmap(orientation, size);
		}

		#endregion Initialize
	}
}
