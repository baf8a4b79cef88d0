namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Shows the formatted caption of an <see cref="UltraTile"/> in its header, on one line.
	/// </summary>
	public class TileCaptionUIElement : FormattedLinkLabel.FormattedTextUIElement
	{
		/// <summary>
		/// Initializes the caption element of the header.
		/// </summary>
		public TileCaptionUIElement(TileHeaderUIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The caption does not wrap.
		/// </summary>
		public override DefaultableBoolean WrapText
		{
			get { return DefaultableBoolean.False; }
		}
	}
}
