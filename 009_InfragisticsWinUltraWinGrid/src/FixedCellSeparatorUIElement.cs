using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The line between the fixed cells and the scrolling cells of a row or card.
	/// </summary>
	public class FixedCellSeparatorUIElement : UIElement
	{
		private UltraGridBand band;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public FixedCellSeparatorUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>
		/// The line takes the band's fixed cell separator color.
		/// </summary>
		/// <param name="appearance">The appearance object to resolve (passed by ref).</param>
		/// <param name="requestedProps">The properties to resolve (passed by ref).</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.band && 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.band.FixedCellSeparatorColorResolved;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
	}
}
