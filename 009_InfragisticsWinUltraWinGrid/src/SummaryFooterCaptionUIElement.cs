/*
 * Draws the caption strip at the top of a summary footer. Every setting comes from the nearest
 * SummaryFooterUIElement ancestor: the band of its rows supplies the border style, caption text
 * and padding, and its summary values resolve the appearance. With no such ancestor or rows, the
 * border is None and no text child is made.
 */
namespace Infragistics.Win.UltraWinGrid
{
	using System.Drawing;
	using Infragistics.Win;

	#region SummaryFooterCaptionUIElement

	/// <summary>
	/// The caption at the top of a summary footer: the band's <see cref="UltraGridBand.SummaryFooterCaption"/>.
	/// </summary>
	public class SummaryFooterCaptionUIElement : UIElement
	{
		internal SummaryFooterCaptionUIElement( UIElement parent ) : base( parent )
		{
		}

		private SummaryFooterUIElement FooterElement
		{
			// The nearest enclosing footer element, or null when there is none.
			get { return (SummaryFooterUIElement)this.GetAncestor( typeof( SummaryFooterUIElement ) ); }
		}

		/// <summary>
		/// The band's summary footer caption border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				SummaryFooterUIElement footer = this.FooterElement;
				return null != footer && null != footer.Rows ? footer.Rows.Band.BorderStyleSummaryFooterCaptionResolved : UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// The footer's appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			SummaryFooterUIElement footer = this.FooterElement;
			SummaryValuesCollection values = null != footer ? footer.SummaryValues : null;

			if ( null != values )
				values.ResolveSummaryFooterAppearance( footer.SummaryDisplayAreaContext, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Shows the caption as a text element inside the borders.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The old children are kept so an existing TextUIElement can be reused. The collection
			// is reset first, so only the elements added below remain.
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			SummaryFooterUIElement footer = this.FooterElement;
			// Without a footer or rows, the element is left with no children.
			if ( null == footer || null == footer.Rows )
				return;

			string caption = footer.Rows.Band.SummaryFooterCaption;

			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );
			if ( null == textElement )
				textElement = new TextUIElement( this, caption );
			else
				textElement.Text = caption;

			Rectangle rect = this.RectInsideBorders;
			int padding = footer.Rows.Band.CellPaddingResolved;
			// Padding shrinks each side. For example, a 100x20 rectangle with padding 2 becomes
			// 96x16.
			rect.Inflate( -padding, -padding );

			textElement.Rect = rect;
			this.ChildElements.Add( textElement );

			// Clears any old elements that are left once the new children are in place.
			if ( null != oldElements )
				oldElements.Clear( );
		}
	}

	#endregion // SummaryFooterCaptionUIElement
}
