using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Pager
{
	/// <summary>
	/// The data of the PagerControlResize event: the space the pager has, and the size the paged control is about to get, which a handler may change.
	/// </summary>
	public class PagerControlResizeEventArgs : EventArgs
	{
		private Orientation orientation;
		private Size availableSize;
		private Size newControlSize;
		private Control control;

		/// <summary>
		/// Initializes a new <see cref="PagerControlResizeEventArgs"/>.
		/// </summary>
		public PagerControlResizeEventArgs(Orientation orientation, Size availableSize, Size newControlSize, Control control)
		{
			this.orientation = orientation;
			this.availableSize = availableSize;
			this.newControlSize = newControlSize;
			this.control = control;
		}

		/// <summary>
		/// The direction in which the pager scrolls.
		/// </summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		/// <summary>
		/// The size available to the control inside the pager.
		/// </summary>
		public Size AvailableSize
		{
			get { return this.availableSize; }
		}

		/// <summary>
		/// The size the control will get; a handler may change it.
		/// </summary>
		public Size NewControlSize
		{
			get { return this.newControlSize; }
			set { this.newControlSize = value; }
		}

		/// <summary>
		/// The control in the pager.
		/// </summary>
		public Control Control
		{
			get { return this.control; }
		}
	}
}
