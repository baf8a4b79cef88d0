using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The separator between the special rows (filter, add and fixed rows, summaries) and the
	/// other rows of a band.
	/// </summary>
	public class SpecialRowSeparatorUIElement : UIElement
	{
		private RowsCollection rows;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public SpecialRowSeparatorUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( RowsCollection rows )
		{
			this.rows = rows;
			this.PrimaryContext = rows;
		}

		private UltraGridBand Band
		{
			get { return null != this.rows ? this.rows.Band : (UltraGridBand)this.GetContext( typeof( UltraGridBand ), true ); }
		}

		/// <summary>
		/// Initializes the appearance from the band's special row separator appearance.
		/// </summary>
		/// <param name="appearance">The appearance object to resolve (passed by ref).</param>
		/// <param name="requestedProps">The properties to resolve (passed by ref).</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridBand band = this.Band;

			if ( null != band )
				band.ResolveSpecialRowSeparatorAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns the band's resolved special row separator border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.BorderStyleSpecialRowSeparatorResolved : UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// The separator is bordered at its top and bottom.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.Top | Border3DSide.Bottom; }
		}

		/// <summary>
		/// Returns information about the UI role for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? StyleUtils.GetRole( band, StyleUtils.Role.SpecialRowSeparator ) : null;
			}
		}
	}
}
