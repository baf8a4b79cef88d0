using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Element that reserves the room of a <see cref="DockableControlPane"/>'s window inside a pane area.
	/// The <see cref="DockableWindow"/> is a real control, so this element draws nothing and instead
	/// moves the window onto its own rect whenever it is positioned.
	/// </summary>
	public class DockableWindowPlaceholderUIElement : UIElement
	{
		#region Member Variables

		private DockableControlPane pane;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DockableWindowPlaceholderUIElement"/>
		/// </summary>
		/// <param name="pane">The pane whose window the element places</param>
		/// <param name="parent">Parent element</param>
		public DockableWindowPlaceholderUIElement( DockableControlPane pane, UIElement parent ) : base( parent )
		{
			this.pane = pane;
		}

		#endregion Constructor

		#region Initialize

		internal void Initialize( DockableControlPane pane )
		{
			this.pane = pane;
		}

		#endregion Initialize

		#region Pane

		/// <summary>
		/// Returns the pane whose window the element places.
		/// </summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		#endregion Pane

		#region PositionChildElements

		/// <summary>
		/// Moves the pane's window onto the element's rect.
		/// </summary>
		protected override void PositionChildElements()
		{
			DockableWindow window = null == this.pane ? null : this.pane.Container;
			if ( null == window || window.IsDisposed || window.Disposing )
				return;

			// The element's rect is in the coordinates of the control that hosts the element; the
			// window may sit in that control or further out, so the rect is mapped through the screen.
			Control host = this.Control;
			Rectangle rect = this.Rect;
			if ( null != host && null != window.Parent && window.Parent != host )
				rect = window.Parent.RectangleToClient( host.RectangleToScreen( rect ) );

			if ( window.Bounds != rect )
				window.Bounds = rect;
		}

		#endregion PositionChildElements

		#region DrawBackColor

		/// <summary>
		/// Draws nothing: the window covers the element.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor
	}
}
