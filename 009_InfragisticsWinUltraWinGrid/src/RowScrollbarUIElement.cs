/*
 * Vertical scrollbar element for the grid's rows: it is constructed with scrollbar info, then
 * bound to a row scroll region through initialize, so RowScrollRegion returns null until that
 * call.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The vertical scrollbar UI element of the UltraWinGrid.
	/// </summary>
	public class RowScrollbarUIElement : ScrollBarUIElement
	{
		#region Private Vars

		private RowScrollRegion			rowScrollRegion		= null;

		#endregion Private Vars

		#region Constructor

		internal	RowScrollbarUIElement( UIElement parent, ScrollBarInfo scrollInfo )
			: base( parent, scrollInfo )
		{     
		}

		#endregion Constructor

		#region Methods

		internal void initialize( RowScrollRegion rowScrollRegion, ScrollBarInfo scrollInfo )
		{
			this.rowScrollRegion = rowScrollRegion;
			// Using the region as primary context lets
			// GetDescendant(typeof(RowScrollbarUIElement), region) find this element for a given
			// region.
			this.PrimaryContext = rowScrollRegion;

			// Applies the supplied scrollbar info to the base element.
			base.Reset( scrollInfo );
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Returns the <see cref="RowScrollRegion"/> associated with the element.
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get{ return this.rowScrollRegion; }
		}

		#endregion Properties
	}
}
