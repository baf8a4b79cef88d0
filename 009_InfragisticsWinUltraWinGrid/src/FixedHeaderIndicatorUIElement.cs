using System;
using System.Drawing;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The indicator in a header that fixes the header, with its column or group, at the left of
	/// the column scroll region, or unfixes it, when it is clicked.
	/// </summary>
	public class FixedHeaderIndicatorUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public FixedHeaderIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The header this indicator is in.
		/// </summary>
		public HeaderBase Header
		{
			get { return (HeaderBase)this.GetContext( typeof( HeaderBase ), true ); }
		}

		/// <summary>
		/// Draws the pin: filled while the header is fixed, hollow while it is not.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			HeaderBase header = this.Header;
			FixedRowIndicatorUIElement.DrawPin( ref drawParams, this.RectInsideBorders, null != header && header.FixedResolved );
		}

		/// <summary>
		/// Fixes the header when it is not fixed and unfixes it when it is.
		/// </summary>
		protected internal override void OnClick( )
		{
			HeaderBase header = this.Header;

			if ( null != header )
				header.OnFixedHeaderIndicatorClicked( (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true ) );
		}
	}
}
