using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// 	<para>
    /// Represents a visual element (child element) of a <see cref="Ribbon">ribbon</see>, representing the page that will drop down on top of the <see cref="Ribbon">Ribbon's</see> <see cref="TabRow">tab row</see>.
    /// </para>
    /// 	<para class="body">
    /// 		<p>One or more element types may be the parent of an instance of this element type. See <see cref="UIElement"></see> for a list of other standard element properties and facilities.</p>
    /// 	</para>
    /// </summary>
    public class RibbonTabPageShadowUIElement : Infragistics.Win.UIElement
    {
		#region Constructor

		internal RibbonTabPageShadowUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion //Constructor

		#region BorderStyle

		/// <summary>
		/// Returns or sets the resolved border style of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is called by the shared draw layer when it needs to determine the actual border style of an element.
		/// </p>
		/// <p class="body">
		/// Since the overrideable implementation is a way to trap the problem of the system resolving element borders that weren't specified by the user.
		/// </p>
		/// <seealso cref="UIElement.BorderStyle"/>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Searches parent elements for the Ribbon, since this element holds no reference
				// to it.
				Ribbon ribbon = GetContext( typeof( Ribbon ), true ) as Ribbon;

				if ( ribbon != null )
					return ribbon.Metrics.TabPageBorderStyle;

				return base.BorderStyle;
			}
			set
			{
				// The border style is always derived from the ribbon metrics, so setting it is not
				// supported.
				throw new NotSupportedException();
			}
		}

		#endregion //BorderStyle

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the element.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure used when drawing the element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Color borderColor = drawParams.AppearanceData.BorderColor;

			// Falls back to the same semi-transparent gray (alpha 100) that InitAppearance
			// supplies when no border color is resolved.
			if ( borderColor.IsEmpty )
				borderColor = Color.FromArgb( 100, Color.Gray );

			Pen borderPen = drawParams.GetPen( DrawCache.PenType.Solid, borderColor );

			// The same pen is passed for both border pens so every side has one color.
			drawParams.DrawBorders( this.BorderStyle, this.BorderSides, Infragistics.Win.Corners.All, borderPen, borderPen, null, null, this.Rect, drawParams.InvalidRect );
		}

		#endregion //DrawBorders

		#region InitAppearance

		/// <summary>
		/// Returns or sets the AppearanceData used to draw this element.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure to contain the property settings.</param>
		/// <param name="requestedProps">A combination of <see cref="AppearancePropFlags"/> indicating all of the individual properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor ) != 0 )
			{
				appearance.BorderColor = Color.FromArgb( 100, Color.Gray );
				// Each flag handled here is cleared with XOR, and only after testing that it is
				// set, so the bit always goes from set to clear and is not resolved again later.
				requestedProps = requestedProps ^ Infragistics.Win.AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & Infragistics.Win.AppearancePropFlags.BackColorAlpha ) != 0 )
			{
				// Alpha settings are forced to UseAlphaLevel so the shadow page honors per-color
				// alpha values rather than drawing opaque.
				appearance.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				requestedProps = requestedProps ^ Infragistics.Win.AppearancePropFlags.BackColorAlpha;
			}

			if ( ( requestedProps & Infragistics.Win.AppearancePropFlags.ImageBackgroundAlpha ) != 0 )
			{
				appearance.ImageBackgroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				requestedProps = requestedProps ^ Infragistics.Win.AppearancePropFlags.ImageBackgroundAlpha;
			}
			
			if ( ( requestedProps & Infragistics.Win.AppearancePropFlags.ImageAlpha ) != 0 )
			{
				appearance.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				requestedProps = requestedProps ^ Infragistics.Win.AppearancePropFlags.ImageAlpha;
			}
			
			if ( ( requestedProps & Infragistics.Win.AppearancePropFlags.ForegroundAlpha ) != 0 )
			{
				appearance.ForegroundAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				// Unlike other elements, no base call follows, so properties not handled here stay
				// unresolved by this element.
				requestedProps = requestedProps ^ Infragistics.Win.AppearancePropFlags.ForegroundAlpha;
			}
		}

		#endregion //InitAppearance
	}
}
