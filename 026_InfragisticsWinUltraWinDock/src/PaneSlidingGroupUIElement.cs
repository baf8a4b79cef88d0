using System;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The header of a pane in a sliding group. Its context is the pane, which hot tracking, dragging
	/// and dropping read from it.
	/// </summary>
	public class PaneSlidingGroupUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="PaneSlidingGroupUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="pane">The pane the header stands for</param>
		public PaneSlidingGroupUIElement( UIElement parent, DockablePaneBase pane ) : base( parent )
		{
			this.PrimaryContext = pane;
		}
	}
}
