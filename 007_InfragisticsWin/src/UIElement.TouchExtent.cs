namespace Infragistics.Win
{
	public partial class UIElement
	{
		/// <summary>
		/// The extent grown to at least the touch width (or height) plus the padding while touch
		/// metrics are enabled for this element.
		/// </summary>
		protected internal int AdjustForTouchMode( int extent, bool adjustByWidth, int padding )
		{
			return Touch.TouchUtilities.AdjustForTouchMode( this.AreTouchMetricsEnabled, extent, adjustByWidth, padding );
		}
	}
}
