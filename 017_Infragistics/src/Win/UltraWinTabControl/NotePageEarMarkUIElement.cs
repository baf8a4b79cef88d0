using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Folded corner drawn on a note page; clicking it turns to the previous (left corner) or next (right corner) tab.
	/// </summary>
	public class NotePageEarMarkUIElement : ImageUIElement
	{
		private UltraTabControlBase tabControl;
		private bool left;

		/// <summary>
		/// Initializes a new ear mark element; <paramref name="left"/> tells which corner it sits in.
		/// </summary>
		public NotePageEarMarkUIElement( UIElement parent, UltraTabControlBase tabControl, bool left ) : base( parent, null )
		{
			this.tabControl = tabControl;
			this.left = left;
		}

		/// <summary>
		/// Turns the page with the left mouse button.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				if ( this.tabControl.IsDisposed || this.tabControl.Disposing )
					return true;

				this.tabControl.PerformAction( this.left
					? UltraTabControlAction.SelectPreviousTab
					: UltraTabControlAction.SelectNextTab );

				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
	}
}
